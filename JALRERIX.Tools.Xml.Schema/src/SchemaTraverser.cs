/*
 * Walks a compiled XmlSchemaSet depth first and builds a tree of Visited nodes through a
 * VisitedFactory, starting either from one element or from the main schema's top-level elements
 * and annotations. TraverseAnnotated is the hub. It creates the node for each schema object,
 * applies term actions when term definitions were supplied, and hands the object to type-specific
 * handlers, which recurse back into it with the new node as parent. References to global elements,
 * types, groups and attribute groups are followed by lookup, so a shared definition is walked
 * again at each use. Prohibited nodes are collected per parent and detached only when the public
 * TraverseElement finishes its walk.
 */
namespace JALRERIX.Tools.Xml.Schema {

    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Schema;
    using JALRERIX.Tools.Xml.Schema.Term;
    using JALRERIX.Tools.Xml.Schema.Utils;

    using Action = JALRERIX.Tools.Xml.Schema.Term.Action;

    public class SchemaTraverser {

        /// <summary>
        /// Default type for attributes that declare neither a type name nor an inline type.
        /// TraverseAttribute passes it to TraverseBaseType.
        /// </summary>
        private readonly static XmlQualifiedName XS_STRING = 
            new XmlQualifiedName("string", "http://www.w3.org/2001/XMLSchema");

        /// <summary>
        /// Stays null unless a constructor taking a terms dictionary ran. While it is null,
        /// TraverseAnnotated skips term actions entirely and no node is ever pruned.
        /// </summary>
        private TermDefinitions termDefinitions;

        protected XmlSchemaSet schemaSet;

        /// <summary>
        /// Built on first use of SchemaSetHelper or Manager from the schema set given at
        /// construction. It supplies the main schema plus the group and attribute-group tables used
        /// to resolve refs.
        /// </summary>
        private SchemaSetHelper schemaSetHelper;

        /// <summary>
        /// Every node comes from this factory through CreateCurrent. The constructors without a
        /// factory argument supply a fresh default one.
        /// </summary>
        protected VisitedFactory vf;
        private XmlNamespaceManager manager;
        /// <summary>
        /// The manager is derived from the main schema when the helper is first built, so reading
        /// Manager may trigger that build. RegisterNewPrefix adds its bindings to this same
        /// manager.
        /// </summary>
        public XmlNamespaceManager Manager {
            get {
                if (manager==null) {
                    EnsureSchemaSetHelperExists();
                }
                return manager;
            }
        }

        public SchemaTraverser(XmlSchemaSet xs) : this(xs, new VisitedFactory()) {
        }

        public SchemaSetHelper SchemaSetHelper {
            get {
                EnsureSchemaSetHelperExists();
                return schemaSetHelper;
            }
        }

        /// <summary>
        /// Helper and manager are built together in one step, so the manager is set whenever the
        /// helper is. Later calls do nothing.
        /// </summary>
        private void EnsureSchemaSetHelperExists() {
            if (schemaSetHelper == null) {
                schemaSetHelper = new SchemaSetHelper(schemaSet);
                manager = NamespaceManager.GetManager(schemaSetHelper.MainSchema);
            }
        }

        /// <summary>
        /// Maps a parent node to the child nodes whose term actions prohibited them.
        /// AddToPendingToRemove fills it during a walk, and RemovePending detaches the collected
        /// children.
        /// </summary>
        private readonly Dictionary<Visited, List<Visited>> pendingToRemove = 
            new Dictionary<Visited, List<Visited>>();

        public SchemaTraverser(XmlSchemaSet xs, VisitedFactory vf) {
            this.schemaSet = xs;
            this.vf = vf;
        }

        /// <summary>
        /// The term definitions are built from the same schema set after the chained constructor
        /// has stored the set and the factory.
        /// </summary>
        public SchemaTraverser(
                XmlSchemaSet xs, VisitedFactory vf, IDictionary<string, string> terms) : this(xs, vf) {
            InitializeTerms(xs, terms);
        }

        public SchemaTraverser(XmlSchemaSet xs, IDictionary<string, string> terms) 
            : this(xs, new VisitedFactory()) {
            InitializeTerms(xs, terms);
        }

        private void InitializeTerms(XmlSchemaSet xs, IDictionary<string, string> terms) {
            this.termDefinitions = new TermDefinitions(xs, terms);
        }

        /// <summary>
        /// Every node of the walk is created here, including appinfo and documentation nodes from
        /// TraverseOther. This traverser is passed along to the factory.
        /// </summary>
        protected virtual Visited CreateCurrent(Visited parent, XmlSchemaObject xso) {
            return vf.Create(parent, xso, this);
        }

        /// <summary>
        /// Only TraverseElement calls this, passing the node already created for the element itself
        /// as parent. The check is delegated entirely to Visited.IsAncestorOf.
        /// </summary>
        protected virtual bool HasCycles(Visited parent, XmlSchemaObject xso) {
            return parent.IsAncestorOf(xso);
        }


        /// <summary>
        /// Starts with no parent node. Pending prohibited nodes are detached only after the whole
        /// subtree has been walked.
        /// </summary>
        public virtual Visited TraverseElement(XmlSchemaElement xse) {
            Visited r = TraverseAnnotated(xse, null);
            RemovePending();
            return r;
        }

        /// <summary>
        /// Items are walked in schema order, but only top-level annotations and elements start
        /// walks here. Types, groups and attributes are reached solely through those elements'
        /// references and type names. Annotation results are discarded, so the list holds one entry
        /// per top-level element, and that entry is null where the element was prohibited.
        /// </summary>
        public virtual List<Visited> TraverseSchema() {
            List<Visited> l = new List<Visited>();
            for (int i = 0; i < SchemaSetHelper.MainSchema.Items.Count; i++) {
                XmlSchemaObject o = SchemaSetHelper.MainSchema.Items[i];
                // Both kinds are tested independently; any one item is at most one of them.
                XmlSchemaAnnotation ann = o as XmlSchemaAnnotation;
                if (ann!=null) {
                    TraverseAnnotation(ann, null);
                }
                XmlSchemaElement e = o as XmlSchemaElement;
                if (e != null) {
                    l.Add(TraverseAnnotated(e, null));
                }
            }
            return l;
        }

        /// <summary>
        /// When a XmlschemaObject away is encountered just go on.
        /// </summary>
        protected virtual Visited TraverseOther(XmlSchemaObject xso, Visited parent) {
            if (xso == null) return null;
            // The node is created under the given parent, but the appinfo and documentation hooks
            // below receive that parent rather than the new node.
            Visited result = CreateCurrent(parent, xso);
            XmlSchemaAppInfo appInfo = xso as XmlSchemaAppInfo;
            if (appInfo != null) {
                TraverseAppInfo(appInfo, parent);
            }
            XmlSchemaDocumentation doc = xso as XmlSchemaDocumentation;
            if (doc!=null) {
                TraverseDocumentation(doc, parent);
            }
            return result;
        }

        /// <summary>
        /// When an annotated node is encountered a selection to retrieved typed objects is made and
        /// the corresponding traverse method is called.
        /// </summary>
        protected virtual Visited TraverseAnnotated(XmlSchemaAnnotated xsa, Visited parent) {
            if (xsa == null) {
                return null;
            }
            // The node is created before filtering, so even a prohibited object gets one; it is
            // then held only in the pending list.
            Visited current = CreateCurrent(parent, xsa);
            if (termDefinitions!=null) {
                // ParseActions reads the actions from the node's schema object. A Prohibit entry
                // wins, and the object's other actions are then not performed.
                Dictionary<Action, string[]> actions = termDefinitions.ParseActions(current.schemaObject);
                if (actions.ContainsKey(Action.Prohibit)) {
                    // Returning null stops the descent, so none of the handlers below run and the
                    // object's annotation, type and children are never visited. Example: an
                    // element carrying Prohibit inside a sequence is recorded under the sequence's
                    // node, and the sequence loop moves on to its next item.
                    AddToPendingToRemove(parent, current);
                    return null;
                }
                TermDefinitions.PerformAction(current, actions);
            }

            // The annotation is walked with current as parent, before any handler below creates
            // child nodes.
            if (xsa.Annotation!=null) {
                TraverseAnnotation(xsa.Annotation, current);
            }

            // The checks below are independent ifs rather than an else chain. Each matching
            // handler runs with current as the node to hang its children from.
            XmlSchemaAnyAttribute aa = xsa as XmlSchemaAnyAttribute;
            if (aa != null) {
                TraverseAnyAttribute(aa, current);
            }

            XmlSchemaAttribute a = xsa as XmlSchemaAttribute;
            if (a != null) {
                TraverseAttribute(a, current);
            }

            XmlSchemaAttributeGroup ag = xsa as XmlSchemaAttributeGroup;
            if (ag != null) {
                TraverseAttributeGroup(ag, current);
            }

            XmlSchemaAttributeGroupRef agr = xsa as XmlSchemaAttributeGroupRef;
            if (agr != null) {
                TraverseAttributeGroupRef(agr, current);
            }

            XmlSchemaContentModel cm = xsa as XmlSchemaContentModel;
            if (cm!=null) {
                TraverseContentModel(cm, current);
            }

            XmlSchemaContent c = xsa as XmlSchemaContent;
            if (c!=null) {
                TraverseContent(c, current);
            }

            XmlSchemaFacet fct = xsa as XmlSchemaFacet;
            if (fct != null) {
                TraverseFacet(fct, current);
            }

            XmlSchemaGroup grp = xsa as XmlSchemaGroup;
            if (grp != null) {
                TraverseGroup(grp, current);
            }

            XmlSchemaIdentityConstraint ict = xsa as XmlSchemaIdentityConstraint;
            if (ict != null) {
                TraverseIdentityConstraint(ict, current);
            }

            XmlSchemaNotation not = xsa as XmlSchemaNotation;
            if (not != null) {
                TraverseNotation(not, current);
            }

            XmlSchemaParticle p = xsa as XmlSchemaParticle;
            if (p!=null) {
                TraverseParticle(p, current);
            }

            XmlSchemaSimpleTypeContent sc = xsa as XmlSchemaSimpleTypeContent;
            if (sc!=null) {
                TraverseSimpleTypeContent(sc, current);
            }

            XmlSchemaType st = xsa as XmlSchemaType;
            if (st != null) {
                TraverseType(st, current);
            }

            XmlSchemaXPath xp = xsa as XmlSchemaXPath;
            if (xp != null) {
                TraverseXPath(xp, current);
            }

            return current;
        }

        /// <summary>
        /// The first matching kind handles the particle and returns; any other particle kind is
        /// ignored. An element arriving here is the same object TraverseAnnotated just made a node
        /// for, so element handling runs under that element's own node.
        /// </summary>
        protected virtual void TraverseParticle(XmlSchemaParticle xsp, Visited v) {

            XmlSchemaElement e = xsp as XmlSchemaElement;
            if (e!=null) {
                TraverseElement(e, v);
                return;
            }

            XmlSchemaGroupBase gb = xsp as XmlSchemaGroupBase;
            if (gb!=null) {
                TraverseGroupBase(gb, v);
                return;
            }

            XmlSchemaGroupRef gr = xsp as XmlSchemaGroupRef;
            if (gr != null) {
                TraverseGroupRef(gr, v);
                return;
            }

            XmlSchemaAny a = xsp as XmlSchemaAny;
            if (a!=null) {
                TraverseAny(a, v);
                return;
            }
        }

        protected virtual void TraverseContentModel(XmlSchemaContentModel xscm, Visited v) {

            XmlSchemaComplexContent cc = xscm as XmlSchemaComplexContent;
            if (cc!=null) {
                TraverseComplexContent(cc, v);
                return;
            }

            XmlSchemaSimpleContent sc = xscm as XmlSchemaSimpleContent;
            if (sc != null) {
                TraverseSimpleContent(sc, v);
                return;
            }
        }

        /// <summary>
        /// Extension and restriction classes are disjoint, so at most one branch applies. An
        /// unmatched content type is ignored.
        /// </summary>
        protected virtual void TraverseContent(XmlSchemaContent xsc, Visited v) {

            XmlSchemaSimpleContentExtension sce = xsc as XmlSchemaSimpleContentExtension;
            if (sce!=null) {
                TraverseSimpleContentExtension(sce, v);
                return;
            }

            XmlSchemaSimpleContentRestriction scr = xsc as XmlSchemaSimpleContentRestriction;
            if (scr != null) {
                TraverseSimpleContentRestriction(scr, v);
                return;
            }

            XmlSchemaComplexContentExtension cce = xsc as XmlSchemaComplexContentExtension;
            if (cce!=null) {
                TraverseComplexContentExtension(cce, v);
                return;
            }

            XmlSchemaComplexContentRestriction ccr = xsc as XmlSchemaComplexContentRestriction;
            if (ccr!=null) {
                TraverseComplexContentRestriction(ccr, v);
                return;
            }
        }

        /// <summary>
        /// Complex and simple content only forward their extension or restriction, which
        /// TraverseAnnotated then dispatches through TraverseContent.
        /// </summary>
        protected virtual void TraverseComplexContent(XmlSchemaComplexContent xscc, Visited v) {
            TraverseAnnotated(xscc.Content, v);
        }

        protected virtual void TraverseSimpleContent(XmlSchemaSimpleContent xssc, Visited v) {
            TraverseAnnotated(xssc.Content, v);
        }

        /// <summary>
        /// Base type, attributes and particle are walked in that order, all under the extension's
        /// node. The named base type is walked again in full, so its content appears beneath this
        /// node as well as the extension's own content.
        /// </summary>
        protected virtual void TraverseComplexContentExtension(XmlSchemaComplexContentExtension xscce, Visited v) {
            TraverseTypeName(xscce.BaseTypeName, v);
            TraverseAttributes(xscce.Attributes, v);
            TraverseAnnotated(xscce.Particle, v);
        }

        protected virtual void TraverseComplexContentRestriction(XmlSchemaComplexContentRestriction xsccr, Visited v) {
            TraverseTypeName(xsccr.BaseTypeName, v);
            TraverseAttributes(xsccr.Attributes, v);
            TraverseAnnotated(xsccr.Particle, v);
        }

        /// <summary>
        /// Simple-content extensions have no particle, so only the base type and the attributes are
        /// walked.
        /// </summary>
        protected virtual void TraverseSimpleContentExtension(XmlSchemaSimpleContentExtension xsc, Visited v) {
            TraverseTypeName(xsc.BaseTypeName, v);
            TraverseAttributes(xsc.Attributes, v);
        }

        /// <summary>
        /// Unlike the complex variants, facets here are walked between the base type and the
        /// attributes.
        /// </summary>
        protected virtual void TraverseSimpleContentRestriction(XmlSchemaSimpleContentRestriction xsc, Visited v) {
            TraverseTypeName(xsc.BaseTypeName, v);
            TraverseFacets(xsc.Facets, v);
            TraverseAttributes(xsc.Attributes, v);
        }

        /// <summary>
        /// Each facet already has its own node when it gets here, because it came through
        /// TraverseAnnotated. Numeric facets need a second dispatch in TraverseNumericFacet.
        /// </summary>
        protected virtual void TraverseFacet(XmlSchemaFacet xsf, Visited v) {

            XmlSchemaEnumerationFacet ef = xsf as XmlSchemaEnumerationFacet;
            if (ef!=null) {
                TraverseEnumerationFacet(ef, v);
                return;
            }

            XmlSchemaNumericFacet nf = xsf as XmlSchemaNumericFacet;
            if (nf!=null) {
                TraverseNumericFacet(nf, v);
                return;
            }

            XmlSchemaMaxExclusiveFacet mexf = xsf as XmlSchemaMaxExclusiveFacet;
            if (mexf!=null) {
                TraverseMaxExclusiveFacet(mexf, v);
                return;
            }

            XmlSchemaMaxInclusiveFacet mif = xsf as XmlSchemaMaxInclusiveFacet;
            if (mif!=null) {
                TraverseMaxInclusiveFacet(mif, v);
                return;
            }

            XmlSchemaMinExclusiveFacet mnexf = xsf as XmlSchemaMinExclusiveFacet;
            if (mnexf!=null) {
                TraverseMinExclusiveFacet(mnexf, v);
                return;
            }

            XmlSchemaMinInclusiveFacet minif = xsf as XmlSchemaMinInclusiveFacet;
            if (minif != null) {
                TraverseMinInclusiveFacet(minif, v);
                return;
            }

            XmlSchemaPatternFacet pf = xsf as XmlSchemaPatternFacet;
            if (pf!=null) {
                TraversePatternFacet(pf, v);
                return;
            }

            XmlSchemaWhiteSpaceFacet wsf = xsf as XmlSchemaWhiteSpaceFacet;
            if (wsf != null) {
                TraverseWhiteSpaceFacet(wsf, v);
                return;
            }
        }

        protected virtual void TraverseIdentityConstraint(XmlSchemaIdentityConstraint xsic, Visited v) {
            XmlSchemaKey key = xsic as XmlSchemaKey;
            if (key!=null) {
                TraverseKey(key, v);
                return;
            }

            XmlSchemaKeyref keyref = xsic as XmlSchemaKeyref;
            if (keyref!=null) {
                TraverseKeyref(keyref, v);
                return;
            }

            XmlSchemaUnique unique = xsic as XmlSchemaUnique;
            if (unique!=null) {
                TraverseUnique(unique, v);
                return;
            }
        }

        protected virtual void TraverseSimpleTypeContent(XmlSchemaSimpleTypeContent xsstc, Visited v) {

            XmlSchemaSimpleTypeList stl = xsstc as XmlSchemaSimpleTypeList;
            if (stl!=null) {
                TraverseSimpleTypeList(stl, v);
                return;
            }

            XmlSchemaSimpleTypeRestriction r = xsstc as XmlSchemaSimpleTypeRestriction;
            if (r!=null) {
                TraverseSimpleTypeRestriction(r, v);
                return;
            }

            XmlSchemaSimpleTypeUnion u = xsstc as XmlSchemaSimpleTypeUnion;
            if (u!=null) {
                TraverseSimpleTypeUnion(u, v);
                return;
            }

        }

        /// <summary>
        /// List and union contents end the descent: their item and member types are not followed.
        /// </summary>
        protected virtual void TraverseSimpleTypeList(XmlSchemaSimpleTypeList x, Visited v) {
        }

        /// <summary>
        /// The base type is walked first and then each facet, all under the restriction's node.
        /// </summary>
        protected virtual void TraverseSimpleTypeRestriction(XmlSchemaSimpleTypeRestriction xstr, Visited v) {
            TraverseTypeName(xstr.BaseTypeName, v);
            TraverseFacets(xstr.Facets, v);
        }

        protected virtual void TraverseSimpleTypeUnion(XmlSchemaSimpleTypeUnion x, Visited v) {
        }

        protected virtual void TraverseType(XmlSchemaType xst, Visited v) {
            XmlSchemaComplexType cty = xst as XmlSchemaComplexType;
            if (cty!=null) {
                TraverseComplexType(cty, v);
                return;
            }

            XmlSchemaSimpleType ust = xst as XmlSchemaSimpleType;
            if (ust!=null) {
                TraverseSimpleType(ust, v);
                return;
            }
        }

        protected virtual void TraverseNumericFacet(XmlSchemaNumericFacet xsnf, Visited v) {
            XmlSchemaFractionDigitsFacet fdf = xsnf as XmlSchemaFractionDigitsFacet;
            if (fdf!=null) {
                TraverseFractionDigitsFacet(fdf, v);
                return;
            }

            XmlSchemaLengthFacet lf = xsnf as XmlSchemaLengthFacet;
            if (lf!=null) {
                TraverseLengthFacet(lf, v);
                return;
            }

            XmlSchemaMinLengthFacet mif = xsnf as XmlSchemaMinLengthFacet;
            if (mif != null) {
                TraverseMinLengthFacet(mif, v);
                return;
            }

            XmlSchemaMaxLengthFacet mxf = xsnf as XmlSchemaMaxLengthFacet;
            if (mxf != null) {
                TraverseMaxLengthFacet(mxf, v);
                return;
            }

            XmlSchemaTotalDigitsFacet tdf = xsnf as XmlSchemaTotalDigitsFacet;
            if (tdf!=null) {
                TraverseTotalDigitsFacet(tdf, v);
                return;
            }
        }

        protected virtual void TraverseGroupBase(XmlSchemaGroupBase xsgb, Visited v) {

            XmlSchemaAll a = xsgb as XmlSchemaAll;
            if (a!=null) {
                TraverseAll(a, v);
                return;
            }

            XmlSchemaSequence s = xsgb as XmlSchemaSequence;
            if (s!=null) {
                TraverseSequence(s, v);
                return;
            }

            XmlSchemaChoice c = xsgb as XmlSchemaChoice;
            if (c!=null) {
                TraverseChoice(c, v);
                return;
            }
        }

        protected virtual void TraverseAll(XmlSchemaAll xsa, Visited v) {
            CommonGroupBase(xsa, v);
        }

        protected virtual void TraverseSequence(XmlSchemaSequence xss, Visited v) {
            CommonGroupBase(xss, v);
        }

        protected virtual void TraverseChoice(XmlSchemaChoice xsc, Visited v) {
            CommonGroupBase(xsc, v);
        }


        /// <summary>
        /// All, sequence and choice are walked identically, in item order. Only items that are
        /// XmlSchemaAnnotated are followed.
        /// </summary>
        protected virtual void CommonGroupBase(XmlSchemaGroupBase xsgb, Visited v) {
            for (int i = 0; i < xsgb.Items.Count; i++) {
                XmlSchemaAnnotated xsa = xsgb.Items[i] as XmlSchemaAnnotated;
                if (xsa!=null) {
                    TraverseAnnotated(xsa, v);
                }
            }
        }

        /// <summary>
        /// SchemaUtils supplies the substitution candidates, and each is walked as a full element
        /// under the abstract element's node. The abstract element's own ref and types are not
        /// walked.
        /// </summary>
        protected virtual void TraverseSubstitutions(XmlSchemaElement xse, Visited v) {
            foreach (XmlSchemaElement e in SchemaUtils.GetSubstitutions(schemaSet, xse)) {
                TraverseAnnotated(e, v);
            }
        }

        /// <summary>
        /// Hook for an element that HasCycles reported. It does nothing by default, so descent
        /// stops at that element.
        /// </summary>
        protected virtual void TraverseCycle(XmlSchemaElement xse, Visited v) {
        }

        /// <summary>
        /// When a schema element is encountered a check is made for cycles first;
        /// in that case TraverseCycle is called.
        /// If the element or its complex type is abstract, TraverseSubstitutions is called.
        /// Otherwise a referenced global element, the named type, the identity
        /// constraints and the inline type are traversed.
        /// </summary>
        protected virtual void TraverseElement(XmlSchemaElement xse, Visited v) {
            if (HasCycles(v, xse)) {
                TraverseCycle(xse, v);
                return;
            }

            // ElementSchemaType is filled only once the schema set is compiled. The && binds
            // tighter than ||, so the test reads: (the complex type exists and is abstract) or the
            // element itself is abstract. A simple or missing type leaves the decision to the
            // element's own flag.
            XmlSchemaComplexType elementType = xse.ElementSchemaType as XmlSchemaComplexType;
            if (elementType!=null && elementType.IsAbstract || xse.IsAbstract) {
                TraverseSubstitutions(xse, v);
                return;
            }

            // The ref is resolved through the set's global elements and walked as a child of this
            // node. That global element gets its own node and its own cycle check. A name missing
            // from the table yields null, which TraverseAnnotated ignores.
            if (!xse.RefName.IsEmpty) {
                TraverseAnnotated((XmlSchemaElement)schemaSet.GlobalElements[xse.RefName], v);
            }

            // A named type and an inline type are checked by separate ifs. A named type goes
            // through TraverseTypeName, which may also call TraverseBaseType.
            if (!xse.SchemaTypeName.IsEmpty) {
                TraverseTypeName(xse.SchemaTypeName, v);
            }

            if (xse.Constraints.Count != 0) {
                TraverseConstraints(xse.Constraints, v);
            }
            if (xse.SchemaType != null) {
                TraverseAnnotated(xse.SchemaType, v);
            }
        }
        
        /// <summary>
        /// Attributes come first, then the particle, then the content model. A null particle or
        /// null content model is absorbed by TraverseAnnotated's null check.
        /// </summary>
        protected virtual void TraverseComplexType(XmlSchemaComplexType xsct, Visited parent) {

            TraverseAttributes(xsct.Attributes, parent);
            TraverseAnnotated(xsct.Particle, parent);
            TraverseAnnotated(xsct.ContentModel, parent);
        }

        protected virtual void TraverseSimpleType(XmlSchemaSimpleType xsst, Visited parent) {
            if (xsst.Content != null) {
                TraverseAnnotated(xsst.Content, parent);
            }
        }

        /// <summary>
        /// Only appinfo and documentation items are handled. Each goes through TraverseOther, which
        /// creates a node under parent and calls the matching hook.
        /// </summary>
        protected virtual void TraverseAnnotation(XmlSchemaAnnotation xsa, Visited parent) {
            for (int i = 0; i < xsa.Items.Count; i++) {
                XmlSchemaObject o = xsa.Items[i];
                XmlSchemaAppInfo ai = o as XmlSchemaAppInfo;
                if (ai!=null) {
                    TraverseOther(ai, parent);
                }
                XmlSchemaDocumentation doc = o as XmlSchemaDocumentation;
                if (doc != null) {
                    TraverseOther(doc, parent);
                }
            }
        }

        protected virtual void TraverseDocumentation(XmlSchemaDocumentation x, Visited v) {
        }

        protected virtual void TraverseAppInfo(XmlSchemaAppInfo appInfo, Visited v) {
        }

        /// <summary>
        /// The reference is resolved by name through the helper's table and walked as a child of
        /// the reference's node. The referenced definition gets a fresh node at every use.
        /// </summary>
        protected virtual void TraverseAttributeGroupRef(XmlSchemaAttributeGroupRef xsagr, Visited v) {
            TraverseAnnotated(SchemaSetHelper.AttributeGroups[xsagr.RefName], v);
        }

        protected virtual void TraverseAttributeGroup(XmlSchemaAttributeGroup xsag, Visited v) {
            TraverseAttributes(xsag.Attributes, v);
        }

        /// <summary>
        /// Named groups are resolved the same way through the helper's group table. A null lookup
        /// result is ignored by TraverseAnnotated.
        /// </summary>
        protected virtual void TraverseGroupRef(XmlSchemaGroupRef xsgr, Visited v) {
            TraverseAnnotated(SchemaSetHelper.Groups[xsgr.RefName], v);
        }

        protected virtual void TraverseGroup(XmlSchemaGroup xsg, Visited v) {
            TraverseAnnotated(xsg.Particle, v);
        }

        protected virtual void TraverseAny(XmlSchemaAny x, Visited v) {
        }

        protected virtual void TraverseAnyAttribute(XmlSchemaAnyAttribute x, Visited v) {
        }

        /// <summary>
        /// Each facet goes through TraverseAnnotated, so it gets its own node before TraverseFacet
        /// dispatches it.
        /// </summary>
        protected virtual void TraverseFacets(XmlSchemaObjectCollection x, Visited v) {
            for (int i = 0; i < x.Count;i++) {
                XmlSchemaFacet y = (XmlSchemaFacet)x[i];
                TraverseAnnotated(y, v);
            }
        }

        /// <summary>
        /// Each attribute gets its own node under v, and TraverseAttribute then walks that
        /// attribute's type beneath that node.
        /// </summary>
        protected virtual void TraverseAttributes(XmlSchemaObjectCollection x, Visited v) {
            for (int i = 0; i < x.Count; i++) {
                XmlSchemaAttribute y = (XmlSchemaAttribute)x[i];
                TraverseAnnotated(y, v);
            }
        }

        /// <summary>
        /// Each constraint gets a node and is then dispatched by TraverseIdentityConstraint. The
        /// key, keyref and unique hooks do nothing by default.
        /// </summary>
        protected virtual void TraverseConstraints(XmlSchemaObjectCollection x, Visited v) {
            for (int i = 0; i < x.Count;i++) {
                XmlSchemaIdentityConstraint y = (XmlSchemaIdentityConstraint)x[i];
                TraverseAnnotated(y, v);
            }
        }

        /// <summary>
        /// Cases
        /// The first assumption was always that an attributein the global list has always
        /// a simple type so that there is no extra traverse made.
        /// This first solution has shown that there is the need to traverse also global
        /// attributes which are only defined through a ref.
        /// At the end every attribute has a type (at least a base type).
        /// If there is no type defined for the attribute it is declared string by default.
        /// The non global traversal is used for annotations and the global traversal is
        /// used for the rest.
        /// Especially for the xsd:string type used in the default mode.
        /// </summary>
        protected virtual void TraverseAttribute(XmlSchemaAttribute x, Visited v) {
            // A ref walks the global attribute as a child node, and a type name goes through
            // TraverseTypeName. An inline simple type is walked as a child node. An attribute with
            // none of these reaches TraverseBaseType with xs:string and adds no node.
            if (!x.RefName.IsEmpty) {
                TraverseAnnotated((XmlSchemaAnnotated)schemaSet.GlobalAttributes[x.RefName], v);
            } else {
                if (!x.SchemaTypeName.IsEmpty) {
                    TraverseTypeName(x.SchemaTypeName, v);
                } else if (x.SchemaType != null) {
                    TraverseAnnotated(x.SchemaType, v);
                } else {
                    TraverseBaseType(XS_STRING, v);
                }
            }
        }

        protected virtual void TraverseEnumerationFacet(XmlSchemaEnumerationFacet x, Visited v) {
            /*base behaviour.*/
        }

        protected virtual void TraverseFractionDigitsFacet(XmlSchemaFractionDigitsFacet x, Visited v) {
            /*base behaviour.*/
        }
 
        protected virtual void TraverseLengthFacet(XmlSchemaLengthFacet x, Visited v) {
            /*base behaviour.  */
        }
        protected virtual void TraverseMinLengthFacet(XmlSchemaMinLengthFacet x, Visited v) {
            /*base behaviour.*/
        }

        protected virtual void TraverseMaxLengthFacet(XmlSchemaMaxLengthFacet x, Visited v) {
            /*base behaviour.*/
        }

        protected virtual void TraverseTotalDigitsFacet(XmlSchemaTotalDigitsFacet x, Visited v) {
            /*base behaviour.*/
        }

        protected virtual void TraverseMaxExclusiveFacet(XmlSchemaMaxExclusiveFacet x, Visited v) {
            /*base behaviour.*/
        }

        protected virtual void TraverseMaxInclusiveFacet(XmlSchemaMaxInclusiveFacet x, Visited v) {
            /*base behaviour.*/
        }

        protected virtual void TraverseMinExclusiveFacet(XmlSchemaMinExclusiveFacet x, Visited v) {
            /*base behaviour.*/
        }

        protected virtual void TraverseMinInclusiveFacet(XmlSchemaMinInclusiveFacet x, Visited v) {
            /*base behaviour.*/
        }

        protected virtual void TraversePatternFacet(XmlSchemaPatternFacet x, Visited v) {
            /*base behaviour.*/
        }

        protected virtual void TraverseWhiteSpaceFacet(XmlSchemaWhiteSpaceFacet x, Visited v) {
            /*base behaviour.*/
        }

        protected virtual void TraverseKey(XmlSchemaKey x, Visited v) {
            /*base behaviour.*/
        }

        protected virtual void TraverseKeyref(XmlSchemaKeyref x, Visited v) {
            /*base behaviour.*/
        }

        protected virtual void TraverseUnique(XmlSchemaUnique x, Visited v) {
            /*base behaviour.*/
        }

        protected virtual void TraverseNotation(XmlSchemaNotation x, Visited v) {
            /*base behaviour.*/
        }

        protected virtual void TraverseXPath(XmlSchemaXPath x, Visited v) {
            /*base behaviour.*/
        }

        /// <summary>
        /// Type names in the XmlSchema namespace are passed to TraverseBaseType.
        /// In every case the global type with this name is traversed as well,
        /// cast to XmlSchemaType.
        /// </summary>
        protected virtual void TraverseTypeName(XmlQualifiedName xqn, Visited v) {
            // Example: xs:int matches here and reaches TraverseBaseType, and the global-type
            // lookup below still runs. A type in another namespace skips this step and is walked
            // through the lookup alone. Equals compares ordinally and is case-sensitive.
            if (xqn.Namespace.Equals("http://www.w3.org/2001/XMLSchema")) {
                TraverseBaseType(xqn, v);
            }
            // The table returns null for a missing name, and TraverseAnnotated then returns at
            // once.
            TraverseAnnotated((XmlSchemaType)schemaSet.GlobalTypes[xqn], v);
        }

        protected virtual void TraverseBaseType(XmlQualifiedName xqn, Visited v) {
        }

        /// <summary>
        /// Each child is asked first to remove its schema object and then to remove itself; both
        /// operations belong to Visited.
        /// </summary>
        private void RemovePending(Visited v) {
            if (pendingToRemove.ContainsKey(v)) {
                foreach (Visited child in pendingToRemove[v]) {
                    child.RemoveSchemaObject();
                    child.RemoveSelf();
                }
            }
        }

        /// <summary>
        /// Every parent in the map is processed. The map itself is not changed here, so the
        /// enumeration stays valid.
        /// </summary>
        protected void RemovePending() {
            foreach (Visited v in pendingToRemove.Keys) {
                RemovePending(v);
            }
        }

        /// <summary>
        /// Parent is null for a prohibited root element, which has no parent to be removed from;
        /// its null result already prunes it.
        /// </summary>
        private void AddToPendingToRemove(Visited parent, Visited v) {
            if (parent == null) {
                return;
            }
            // A parent's list is made on first use, and later prohibited children are appended in
            // visiting order.
            if (!pendingToRemove.ContainsKey(parent)) {
                pendingToRemove.Add(parent, new List<Visited>());
            }
            pendingToRemove[parent].Add(v);
        }

        /// <summary>
        /// Picks the lowest unbound prefix of the form p1, p2 and so on. With p1 and p2 already
        /// bound, the loop stops at id 3, binds p3 to uri and returns "p3". Reading Manager may
        /// build the helper and manager first.
        /// </summary>
        internal string RegisterNewPrefix(string uri) {
            int id = 1;
            while (Manager.LookupNamespace("p" + id) != null) {
                id++;
            }
            this.Manager.AddNamespace("p" + id, uri);
            return "p" + id;
        }
    }

}
