using System;
using System.Xml;
using System.Xml.Schema;

namespace JALRERIX.Tools.Xml.Schema
{
    /// <summary>
    /// This class is the base of all visitors and provides the
    /// entry point of the visitor framework.
    /// </summary>
    public class Visitor<TVisited> where TVisited : class, IVisited
    {
        private XmlNamespaceManager manager;
        private SchemaSetHelper schemaSetHelper;
        private XmlSchemaSet schemaSet;
        private VisitedFactory<TVisited> visitedFactory;

        /// <summary>
        /// Create a visitor that visits the element
        /// </summary>
        /// <param name="schemaSet">The schemaSet to use</param>
        /// <param name="visitedFactory">Optional visited factory</param>
        public Visitor(XmlSchemaSet schemaSet, VisitedFactory<TVisited> visitedFactory)
        {
            SchemaSet = schemaSet;
            this.VisitedFactory = visitedFactory;
        }

        /// <summary>
        /// Gets the schema set that this visitor uses.
        /// </summary>
        public XmlSchemaSet SchemaSet
        {
          get { return schemaSet; }
          private set { schemaSet = value; }
        }

        /// <summary>
        /// Gets the visited factory
        /// </summary>
        public VisitedFactory<TVisited> VisitedFactory
        {
          get { return visitedFactory; }
          private set { visitedFactory = value; }
        }

        /// <summary>
        /// Gets the namespace manager associated with the schemaset
        /// </summary>
        public XmlNamespaceManager Manager
        {
            get
            {
                // The manager is only built together with the schema set helper, so the first read
                // of Manager also creates the helper.
                if (manager == null)
                {
                    EnsureSchemaSetHelperExists();
                }
                return manager;
            }
        }

        /// <summary>
        /// Gets the schemasethelper
        /// </summary>
        protected SchemaSetHelper SchemaSetHelper
        {
            get
            {
                EnsureSchemaSetHelperExists();
                return schemaSetHelper;
            }
        }

        /// <summary>
        /// Traverses the element and builds a tree
        /// </summary>
        public virtual TVisited TraverseElement(XmlSchemaElement schemaElement)
        {
            // The root element is visited with no parent, so the factory and any override of
            // CreateCurrent must accept a null parent here.
            return TraverseAnnotated(schemaElement, null);
        }

        /// <summary>
        /// Registers a prefix and the corresponding namespace in the manager.
        /// Returns the generated prefix.
        /// </summary>
        /// <param name="uri">The uri to register</param>
        /// <returns>The prefix which will be used if there is a name collision in the manager</returns>
        public string RegisterNewPrefix(string uri)
        {
            int number = 1;
            // The loop finds the first unused prefix of the form p1, p2, and so on. If p1 and p2
            // are already bound, the uri is added and returned under "p3". A uri that is already
            // registered still gets a further prefix on each call.
            while (Manager.LookupNamespace(string.Concat("p", number)) != null)
            {
                number++;
            }
            Manager.AddNamespace(string.Concat("p", number), uri);
            return string.Concat("p", number);
        }

        /// <summary>
        /// Takes care of all fix actions that have to be taken care independent of the type of XmlSchemaGroupBase.
        /// </summary>
        /// <param name="schemaGroupBase">The XmlSchemaGroupBase that was inspected at first.</param>
        /// <param name="visited">The visited node of the caller.</param>
        protected virtual void PerformCommonForGroupBase(XmlSchemaGroupBase schemaGroupBase, TVisited visited)
        {
            // Entries that are not XmlSchemaAnnotated are skipped without creating a node.
            foreach (XmlSchemaObject current in schemaGroupBase.Items)
            {
                XmlSchemaAnnotated schemaAnnotated = current as XmlSchemaAnnotated;

                if (schemaAnnotated != null)
                {
                    // Each item of the group becomes a sibling child of the group's node, in
                    // document order.
                    TraverseAnnotated(schemaAnnotated, visited);
                }
            }
        }

        /// <summary>
        /// Creates the item the to Visitor.
        /// </summary>
        protected virtual TVisited CreateCurrent(TVisited parent, XmlSchemaObject schemaObject)
        {
            // Every node in the tree is made here, so overriding this method controls creation for
            // the whole traversal, including the annotation items.
            return VisitedFactory.Create(parent, schemaObject, this);
        }

        /// <summary>
        /// Checks on cycles
        /// </summary>
        protected virtual bool HasCycles(TVisited parent, XmlSchemaObject schemaObject)
        {
            // The cycle rule is delegated entirely to the visited node. Overriding this method
            // changes what counts as a cycle for every element.
            return parent.IsAncestorOf(schemaObject);
        }

        /// <summary>
        /// Visits the XmlSchemaAll
        /// </summary>
        /// <param name="schemaAll">The XmlSchemaAll to visit</param>
        /// <param name="visited">The visited object context</param>
        protected virtual void TraverseAll(XmlSchemaAll schemaAll, TVisited visited)
        {
            this.PerformCommonForGroupBase(schemaAll, visited);
        }

        /// <summary>
        /// Visit an XmlSchemaAnnotated
        /// </summary>
        protected virtual TVisited TraverseAnnotated(XmlSchemaAnnotated schemaAnnotated, TVisited parent)
        {
            if (schemaAnnotated == null)
                return null;
            // The factory can prune the walk. A null result stops this object, its annotation and
            // everything below it, and the caller gets null back.
            var xsv = CreateCurrent(parent, schemaAnnotated);
            if (xsv == null)
                return null;

            // The annotation is walked before the type-specific handlers run, so its nodes are
            // created under the current node ahead of any content children.
            if (schemaAnnotated.Annotation != null)
                TraverseAnnotation(schemaAnnotated.Annotation, xsv);
            // Each handler is registered against a schema type, and the fork receives the object
            // and its new node. The handlers therefore attach their children to xsv, not to
            // parent.
            var fork = new TraverseFork<TVisited>(schemaAnnotated, xsv);
            fork.AddTraverseMethod<XmlSchemaAnyAttribute>(TraverseAnyAttribute);
            fork.AddTraverseMethod<XmlSchemaAttribute>(TraverseAttribute);
            fork.AddTraverseMethod<XmlSchemaAttributeGroup>(TraverseAttributeGroup);
            fork.AddTraverseMethod<XmlSchemaAttributeGroupRef>(TraverseAttributeGroupRef);
            fork.AddTraverseMethod<XmlSchemaContentModel>(TraverseContentModel);
            fork.AddTraverseMethod<XmlSchemaContent>(TraverseContent);
            fork.AddTraverseMethod<XmlSchemaFacet>(TraverseFacet);
            fork.AddTraverseMethod<XmlSchemaGroup>(TraverseGroup);
            fork.AddTraverseMethod<XmlSchemaIdentityConstraint>(TraverseIdentityConstraint);
            fork.AddTraverseMethod<XmlSchemaNotation>(TraverseNotation);
            fork.AddTraverseMethod<XmlSchemaParticle>(TraverseParticle);
            fork.AddTraverseMethod<XmlSchemaSimpleTypeContent>(TraverseSimpleTypeContent);
            fork.AddTraverseMethod<XmlSchemaType>(TraverseType);
            fork.AddTraverseMethod<XmlSchemaXPath>(TraverseXPath);
            fork.Run();
            return xsv;
        }

        /// <summary>
        /// Visit an XmlSchemaAnnotation
        /// </summary>
        /// <param name="parent">The visited context object.</param>
        protected virtual void TraverseAnnotation(XmlSchemaAnnotation schemaAnnotation, TVisited parent)
        {
            foreach (var xso in schemaAnnotation.Items)
            {
                // Each annotation item gets a node under the annotated object's node, and the
                // appinfo and documentation hooks receive that item's node.
                var xsv = CreateCurrent(parent, xso);
                var fork = new TraverseFork<TVisited>(xso, xsv);
                fork.AddTraverseMethod<XmlSchemaAppInfo>(TraverseAppInfo);
                fork.AddTraverseMethod<XmlSchemaDocumentation>(TraverseDocumentation);
                fork.Run();
            }
        }

        /// <summary>
        /// Visit an XmlSchemaAny
        /// </summary>
        protected virtual void TraverseAny(XmlSchemaAny schemaAny, TVisited visited)
        {
        }

        /// <summary>
        /// Visit an XmlSchemaAnyAttribute
        /// </summary>
        protected virtual void TraverseAnyAttribute(XmlSchemaAnyAttribute schemaAnyAttribute, TVisited visited)
        {
        }

        /// <summary>
        /// Visit an XmlSchemaAppInfo
        /// </summary>
        /// <param name="visited">The visited object of the calling instance.</param>
        protected virtual void TraverseAppInfo(XmlSchemaAppInfo schemaAppInfo, TVisited visited)
        {
        }

        /// <summary>
        /// Visit an XmlSchemaAttribute
        /// </summary>
        protected virtual void TraverseAttribute(XmlSchemaAttribute schemaAttribute, TVisited visited)
        {
            // A reference takes precedence over a type name, and a type name over an inline type.
            // Only one of the three is walked, even if several are set.
            if (!schemaAttribute.RefName.IsEmpty)
            {
                // The referenced global attribute becomes a child of the current node. A name
                // missing from GlobalAttributes gives null, and nothing is added.
                TraverseAnnotated(SchemaSet.GlobalAttributes[schemaAttribute.RefName] as XmlSchemaAnnotated, visited);
            }
            else if (!schemaAttribute.SchemaTypeName.IsEmpty)
            {
                TraverseTypeName(schemaAttribute.SchemaTypeName, visited);
            }
            else if (schemaAttribute.SchemaType != null)
            {
                TraverseAnnotated(schemaAttribute.SchemaType, visited);
            }
            else
                TraverseBaseType(XmlTypeCode.String, visited);
        }

        /// <summary>
        /// Visit an XmlSchemaAttributeGroup
        /// </summary>
        protected virtual void TraverseAttributeGroup(XmlSchemaAttributeGroup schemaAttributeGroup, TVisited visited)
        {
            TraverseAttributes(schemaAttributeGroup.Attributes, visited);
        }

        /// <summary>
        /// Visit an XmlSchemaAttributeGroupRef
        /// </summary>
        protected virtual void TraverseAttributeGroupRef(XmlSchemaAttributeGroupRef schemaAttributeGroupRef, TVisited visited)
        {
            // The group is looked up by its qualified name in the helper's table, and the group's
            // own node is placed under the current node.
            this.TraverseAnnotated(this.SchemaSetHelper.AttributeGroups[schemaAttributeGroupRef.RefName], visited);
        }

        /// <summary>
        /// Visit a list of XmlSchemaAttribute
        /// </summary>
        protected virtual void TraverseAttributes(XmlSchemaObjectCollection schemaObjectCollection, TVisited visited)
        {
            foreach (XmlSchemaObject current in schemaObjectCollection)
            {
                // The collection holds attributes and attribute group references; each entry goes
                // to TraverseAnnotated, which dispatches on its type.
                TraverseAnnotated((XmlSchemaAnnotated)current, visited);
            }
        }

        /// <summary>
        /// Visit the base types
        /// </summary>
        protected virtual void TraverseBaseType(XmlTypeCode typeCode, TVisited visited)
        {
        }

        /// <summary>
        /// Visit an XmlSchemaChoice
        /// </summary>
        /// <param name="visited">The visited object of the calling instance.</param>
        protected virtual void TraverseChoice(XmlSchemaChoice schemaChoice, TVisited visited)
        {
            this.PerformCommonForGroupBase(schemaChoice, visited);
        }

        /// <summary>
        /// Visit an XmlSchemaComplexContent
        /// </summary>
        protected virtual void TraverseComplexContent(XmlSchemaComplexContent schemaComplexContent, TVisited visited)
        {
            TraverseAnnotated(schemaComplexContent.Content, visited);
        }

        /// <summary>
        /// Visit an XmlSchemaComplexContentExtension
        /// </summary>
        protected virtual void TraverseComplexContentExtension(XmlSchemaComplexContentExtension schemaComplexContentExtension, TVisited visited)
        {
            // The base type comes first, then the attributes declared here, then the particle. The
            // base type's own content is visited through its own node, not merged into this one.
            TraverseTypeName(schemaComplexContentExtension.BaseTypeName, visited);
            TraverseAttributes(schemaComplexContentExtension.Attributes, visited);
            TraverseAnnotated(schemaComplexContentExtension.Particle, visited);
        }

        /// <summary>
        /// Visit an XmlSchemaComplexContentRestriction
        /// </summary>
        protected virtual void TraverseComplexContentRestriction(XmlSchemaComplexContentRestriction schemaComplexContentRestriction, TVisited visited)
        {
            // The order matches the extension case: base type, attributes, then particle.
            TraverseTypeName(schemaComplexContentRestriction.BaseTypeName, visited);
            TraverseAttributes(schemaComplexContentRestriction.Attributes, visited);
            TraverseAnnotated(schemaComplexContentRestriction.Particle, visited);
        }

        /// <summary>
        /// Visit a complex type.
        /// </summary>
        protected virtual void TraverseComplexType(XmlSchemaComplexType schemaComplexType, TVisited parent)
        {
            // The attributes are walked first, then the particle, then the content model, so the
            // children appear in that order. A missing particle or content model is null and is
            // skipped by TraverseAnnotated.
            TraverseAttributes(schemaComplexType.Attributes, parent);
            TraverseAnnotated(schemaComplexType.Particle, parent);
            TraverseAnnotated(schemaComplexType.ContentModel, parent);
        }

        /// <summary>
        /// Visit constraints
        /// </summary>
        protected virtual void TraverseConstraints(XmlSchemaObjectCollection schemaObjectCollection, TVisited visited)
        {
            foreach (XmlSchemaObject current in schemaObjectCollection)
            {
                // Every entry must be an identity constraint, otherwise the cast throws and ends
                // the traversal.
                XmlSchemaIdentityConstraint schemaIdentityConstraint = (XmlSchemaIdentityConstraint)current;
                TraverseAnnotated(schemaIdentityConstraint, visited);
            }
        }

        /// <summary>
        /// Visit an XmlSchemaContent
        /// </summary>
        protected virtual void TraverseContent(XmlSchemaContent schemaContent, TVisited visited)
        {
            var fork = new TraverseFork<TVisited>(schemaContent, visited);
            fork.AddTraverseMethod<XmlSchemaSimpleContentExtension>(TraverseSimpleContentExtension);
            fork.AddTraverseMethod<XmlSchemaSimpleContentRestriction>(TraverseSimpleContentRestriction);
            fork.AddTraverseMethod<XmlSchemaComplexContentExtension>(TraverseComplexContentExtension);
            fork.AddTraverseMethod<XmlSchemaComplexContentRestriction>(TraverseComplexContentRestriction);
            fork.Run();
        }

        /// <summary>
        /// Visit an XmlSchemaContentModel
        /// </summary>
        protected virtual void TraverseContentModel(XmlSchemaContentModel schemaContentModel, TVisited visited)
        {
            var fork = new TraverseFork<TVisited>(schemaContentModel, visited);
            fork.AddTraverseMethod<XmlSchemaComplexContent>(TraverseComplexContent);
            fork.AddTraverseMethod<XmlSchemaSimpleContent>(TraverseSimpleContent);
            fork.Run();
        }

        /// <summary>
        /// A method that is called whenever a cycle is found while visiting all properties
        /// </summary>
        protected virtual void TraverseCycle(XmlSchemaElement schemaElement, TVisited visited)
        {
        }

        /// <summary>
        /// Visit an XmlSchemaDocumentation
        /// </summary>
        protected virtual void TraverseDocumentation(XmlSchemaDocumentation schemaDocumentation, TVisited visited)
        {
        }

        /// <summary>
        /// Visit an XmlSchemaElement
        /// </summary>
        protected virtual void TraverseElement(XmlSchemaElement schemaElement, TVisited visited)
        {
            // The node passed in is the one TraverseAnnotated has just created for this element,
            // so the check runs after the node exists but before any of its content is walked.
            // Returning early leaves that node in the tree without children.
            if (HasCycles(visited, schemaElement))
            {
                TraverseCycle(schemaElement, visited);
                return;
            }
            else
            {
                var xsct = schemaElement.ElementSchemaType as XmlSchemaComplexType;

                // The && binds tighter than ||, so this reads as "complex type that is abstract"
                // or "element that is abstract". Either way only the substitution members are
                // walked, and the element's ref, type name, constraints and inline type are
                // skipped.
                if (xsct != null && xsct.IsAbstract || schemaElement.IsAbstract)
                {
                    TraverseSubstitutions(schemaElement, visited);
                }
                else
                {
                    if (!schemaElement.RefName.IsEmpty)
                    {
                        // The referenced global element is walked as a child of the current
                        // element's node. A name that is not found gives null, and the cast and
                        // TraverseAnnotated both pass null through without creating a node.
                        TraverseAnnotated((XmlSchemaElement)SchemaSet.GlobalElements[schemaElement.RefName], visited);
                    }
                    // These checks are independent rather than else-if, so an element with both a
                    // ref and a type name walks both.
                    if (!schemaElement.SchemaTypeName.IsEmpty)
                    {
                        TraverseTypeName(schemaElement.SchemaTypeName, visited);
                    }
                    // Constraints are walked before the inline type, so their nodes come ahead of
                    // it among the children.
                    if (schemaElement.Constraints.Count != 0)
                    {
                        TraverseConstraints(schemaElement.Constraints, visited);
                    }
                    if (schemaElement.SchemaType != null)
                    {
                        TraverseAnnotated(schemaElement.SchemaType, visited);
                    }
                }
            }
        }

        /// <summary>
        /// Visit an XmlSchemaEnumerationFacet
        /// </summary>
        protected virtual void TraverseEnumerationFacet(XmlSchemaEnumerationFacet schemaEnumerationFacet, TVisited visited)
        {
        }

        /// <summary>
        /// Visit an XmlSchemaFacet
        /// </summary>
        protected virtual void TraverseFacet(XmlSchemaFacet schemaFacet, TVisited visited)
        {
            // The numeric facet handler is registered alongside the specific ones. Length and
            // digit facets are then split out further by TraverseNumericFacet.
            var fork = new TraverseFork<TVisited>(schemaFacet, visited);
            fork.AddTraverseMethod<XmlSchemaEnumerationFacet>(TraverseEnumerationFacet);
            fork.AddTraverseMethod<XmlSchemaNumericFacet>(TraverseNumericFacet);
            fork.AddTraverseMethod<XmlSchemaMaxExclusiveFacet>(TraverseMaxExclusiveFacet);
            fork.AddTraverseMethod<XmlSchemaMaxInclusiveFacet>(TraverseMaxInclusiveFacet);
            fork.AddTraverseMethod<XmlSchemaMinExclusiveFacet>(TraverseMinExclusiveFacet);
            fork.AddTraverseMethod<XmlSchemaMinInclusiveFacet>(TraverseMinInclusiveFacet);
            fork.AddTraverseMethod<XmlSchemaPatternFacet>(TraversePatternFacet);
            fork.AddTraverseMethod<XmlSchemaWhiteSpaceFacet>(TraverseWhiteSpaceFacet);
            fork.Run();
        }

        /// <summary>
        /// Visit facets
        /// </summary>
        protected virtual void TraverseFacets(XmlSchemaObjectCollection schemaObjectCollection, TVisited visited)
        {
            foreach (XmlSchemaObject current in schemaObjectCollection)
            {
                // Every entry must be a facet, otherwise the cast throws and ends the traversal.
                XmlSchemaFacet schemaFacet = (XmlSchemaFacet)current;
                TraverseAnnotated(schemaFacet, visited);
            }
        }

        /// <summary>
        /// Visit an XmlSchemaFractionDigitsFacet
        /// </summary>
        protected virtual void TraverseFractionDigitsFacet(XmlSchemaFractionDigitsFacet schemaFractionDigitsFacet, TVisited visited)
        {
        }

        /// <summary>
        /// Visit an XmlSchemaGroup
        /// </summary>
        protected virtual void TraverseGroup(XmlSchemaGroup schemaGroup, TVisited visited)
        {
            TraverseAnnotated(schemaGroup.Particle, visited);
        }

        /// <summary>
        /// Visit an XmlSchemaGroupBase
        /// </summary>
        protected virtual void TraverseGroupBase(XmlSchemaGroupBase schemaGroupBase, TVisited visited)
        {
            var fork = new TraverseFork<TVisited>(schemaGroupBase, visited);
            fork.AddTraverseMethod<XmlSchemaAll>(TraverseAll);
            fork.AddTraverseMethod<XmlSchemaSequence>(TraverseSequence);
            fork.AddTraverseMethod<XmlSchemaChoice>(TraverseChoice);
            fork.Run();
        }

        /// <summary>
        /// Visit an XmlSchemaGroupRef
        /// </summary>
        protected virtual void TraverseGroupRef(XmlSchemaGroupRef schemaGroupRef, TVisited visited)
        {
            // The referenced group gets its own node under the current node, and its particle is
            // walked from there by TraverseGroup.
            this.TraverseAnnotated(this.SchemaSetHelper.Groups[schemaGroupRef.RefName], visited);
        }

        /// <summary>
        /// Visit an XmlSchemaIdentityConstraint
        /// </summary>
        protected virtual void TraverseIdentityConstraint(XmlSchemaIdentityConstraint schemaIdentityConstraint, TVisited visited)
        {
            var fork = new TraverseFork<TVisited>(schemaIdentityConstraint, visited);
            fork.AddTraverseMethod<XmlSchemaKey>(TraverseKey);
            fork.AddTraverseMethod<XmlSchemaKeyref>(TraverseKeyref);
            fork.AddTraverseMethod<XmlSchemaUnique>(TraverseUnique);
            fork.Run();
        }

        /// <summary>
        /// Visit an XmlSchemaKey
        /// </summary>
        protected virtual void TraverseKey(XmlSchemaKey schemaKey, TVisited visited)
        {
        }

        /// <summary>
        /// Visit an XmlSchemaKeyref
        /// </summary>
        protected virtual void TraverseKeyref(XmlSchemaKeyref schemaKeyref, TVisited visited)
        {
        }

        /// <summary>
        /// Visit an XmlSchemaLengthFacet
        /// </summary>
        protected virtual void TraverseLengthFacet(XmlSchemaLengthFacet schemaLengthFacet, TVisited visited)
        {
        }

        /// <summary>
        /// Visit an XmlSchemaMaxExclusiveFacet
        /// </summary>
        protected virtual void TraverseMaxExclusiveFacet(XmlSchemaMaxExclusiveFacet schemaMaxExclusiveFacet, TVisited visited)
        {
        }

        /// <summary>
        /// Visit an XmlSchemaMaxInclusiveFacet
        /// </summary>
        protected virtual void TraverseMaxInclusiveFacet(XmlSchemaMaxInclusiveFacet schemaMaxInclusiveFacet, TVisited visited)
        {
        }

        /// <summary>
        /// Visit an XmlSchemaMaxLengthFacet
        /// </summary>
        protected virtual void TraverseMaxLengthFacet(XmlSchemaMaxLengthFacet schemaMaxLengthFacet, TVisited visited)
        {
        }

        /// <summary>
        /// Visit an XmlSchemaMinExclusiveFacet
        /// </summary>
        protected virtual void TraverseMinExclusiveFacet(XmlSchemaMinExclusiveFacet schemaMinExclusiveFacet, TVisited visited)
        {
        }

        /// <summary>
        /// Visit an XmlSchemaMinInclusiveFacet
        /// </summary>
        protected virtual void TraverseMinInclusiveFacet(XmlSchemaMinInclusiveFacet schemaMinInclusiveFacet, TVisited visited)
        {
        }

        /// <summary>
        /// Visit an XmlSchemaMinLengthFacet
        /// </summary>
        protected virtual void TraverseMinLengthFacet(XmlSchemaMinLengthFacet schemaMinLengthFacet, TVisited visited)
        {
        }

        /// <summary>
        /// Visit an XmlSchemaNotation
        /// </summary>
        protected virtual void TraverseNotation(XmlSchemaNotation schemaNotation, TVisited visited)
        {
        }

        /// <summary>
        /// Visit an XmlSchemaNumericFacet
        /// </summary>
        protected virtual void TraverseNumericFacet(XmlSchemaNumericFacet schemaNumericFacet, TVisited visited)
        {
            var fork = new TraverseFork<TVisited>(schemaNumericFacet, visited);
            fork.AddTraverseMethod<XmlSchemaFractionDigitsFacet>(TraverseFractionDigitsFacet);
            fork.AddTraverseMethod<XmlSchemaLengthFacet>(TraverseLengthFacet);
            fork.AddTraverseMethod<XmlSchemaMinLengthFacet>(TraverseMinLengthFacet);
            fork.AddTraverseMethod<XmlSchemaMaxLengthFacet>(TraverseMaxLengthFacet);
            fork.AddTraverseMethod<XmlSchemaTotalDigitsFacet>(TraverseTotalDigitsFacet);
            fork.Run();
        }

        /// <summary>
        /// Visit an XmlSchemaParticle
        /// </summary>
        protected virtual void TraverseParticle(XmlSchemaParticle schemaParticle, TVisited visited)
        {
            var fork = new TraverseFork<TVisited>(schemaParticle, visited);
            // An element particle is dispatched to the element handler, which applies the cycle
            // check and the abstract handling. Groups, group refs and wildcards go to their own
            // handlers.
            fork.AddTraverseMethod<XmlSchemaElement>(TraverseElement);
            fork.AddTraverseMethod<XmlSchemaGroupBase>(TraverseGroupBase);
            fork.AddTraverseMethod<XmlSchemaGroupRef>(TraverseGroupRef);
            fork.AddTraverseMethod<XmlSchemaAny>(TraverseAny);
            fork.Run();
        }

        /// <summary>
        /// Visit an XmlSchemaPatternFacet
        /// </summary>
        protected virtual void TraversePatternFacet(XmlSchemaPatternFacet schemaPatternFacet, TVisited visited)
        {
        }

        /// <summary>
        /// Visit an XmlSchemaSequence
        /// </summary>
        /// <param name="visited">The visited object of the calling instance.</param>
        protected virtual void TraverseSequence(XmlSchemaSequence schemaSequence, TVisited visited)
        {
            this.PerformCommonForGroupBase(schemaSequence, visited);
        }

        /// <summary>
        /// Visit an XmlSchemaSimpleContent
        /// </summary>
        protected virtual void TraverseSimpleContent(XmlSchemaSimpleContent schemaSimpleContent, TVisited visited)
        {
            TraverseAnnotated(schemaSimpleContent.Content, visited);
        }

        /// <summary>
        /// Visit an XmlSchemaSimpleContentExtension
        /// </summary>
        protected virtual void TraverseSimpleContentExtension(XmlSchemaSimpleContentExtension schemaSimpleContentExtension, TVisited visited)
        {
            // A simple content extension carries no particle, so only the base type and the
            // attributes are walked.
            TraverseTypeName(schemaSimpleContentExtension.BaseTypeName, visited);
            TraverseAttributes(schemaSimpleContentExtension.Attributes, visited);
        }

        /// <summary>
        /// Visit an XmlSchemaSimpleContentRestriction
        /// </summary>
        protected virtual void TraverseSimpleContentRestriction(XmlSchemaSimpleContentRestriction schemaSimpleContentRestriction, TVisited visited)
        {
            // Facets are walked before attributes, so facet nodes precede attribute nodes among
            // the children.
            TraverseTypeName(schemaSimpleContentRestriction.BaseTypeName, visited);
            TraverseFacets(schemaSimpleContentRestriction.Facets, visited);
            TraverseAttributes(schemaSimpleContentRestriction.Attributes, visited);
        }

        /// <summary>
        /// Visit a simple type.
        /// </summary>
        protected virtual void TraverseSimpleType(XmlSchemaSimpleType schemaSimpleType, TVisited parent)
        {
            // A simple type without content adds no children.
            if (schemaSimpleType.Content != null)
            {
                TraverseAnnotated(schemaSimpleType.Content, parent);
            }
        }

        /// <summary>
        /// Visit an XmlSchemaSimpleTypeContent
        /// </summary>
        protected virtual void TraverseSimpleTypeContent(XmlSchemaSimpleTypeContent schemaSimpleTypeContent, TVisited visited)
        {
            var fork = new TraverseFork<TVisited>(schemaSimpleTypeContent, visited);
            fork.AddTraverseMethod<XmlSchemaSimpleTypeList>(TraverseSimpleTypeList);
            fork.AddTraverseMethod<XmlSchemaSimpleTypeRestriction>(TraverseSimpleTypeRestriction);
            fork.AddTraverseMethod<XmlSchemaSimpleTypeUnion>(TraverseSimpleTypeUnion);
            fork.Run();
        }

        /// <summary>
        /// Visit an XmlSchemaSimpleTypeList
        /// </summary>
        protected virtual void TraverseSimpleTypeList(XmlSchemaSimpleTypeList schemaSimpleTypeList, TVisited visited)
        {
        }

        /// <summary>
        /// Visit an XmlSchemaSimpleTypeRestriction
        /// </summary>
        protected virtual void TraverseSimpleTypeRestriction(XmlSchemaSimpleTypeRestriction schemaSimpleTypeRestriction, TVisited visited)
        {
            // The base type is walked before the facets that restrict it.
            TraverseTypeName(schemaSimpleTypeRestriction.BaseTypeName, visited);
            TraverseFacets(schemaSimpleTypeRestriction.Facets, visited);
        }

        /// <summary>
        /// Visit an XmlSchemaSimpleTypeUnion
        /// </summary>
        protected virtual void TraverseSimpleTypeUnion(XmlSchemaSimpleTypeUnion schemaSimpleTypeUnion, TVisited visited)
        {
        }

        /// <summary>
        /// Visit substitutions
        /// </summary>
        protected virtual void TraverseSubstitutions(XmlSchemaElement schemaElement, TVisited visited)
        {
            // Each substitution member becomes its own child of the abstract element's node. If
            // there are no members, the node stays empty.
            var elements = this.SchemaSetHelper.GetSubstitutions(schemaElement);
            foreach (XmlSchemaElement current in elements)
            {
                TraverseAnnotated(current, visited);
            }
        }

        /// <summary>
        /// Visit an XmlSchemaTotalDigitsFacet
        /// </summary>
        protected virtual void TraverseTotalDigitsFacet(XmlSchemaTotalDigitsFacet schemaTotalDigitsFacet, TVisited visited)
        {
        }

        /// <summary>
        /// Visit an XmlSchemaType
        /// </summary>
        /// <param name="schemaType">The instance to visit.</param>
        /// <param name="visited">The visited object to report to.</param>
        protected virtual void TraverseType(XmlSchemaType schemaType, TVisited visited)
        {
            var fork = new TraverseFork<TVisited>(schemaType, visited);
            fork.AddTraverseMethod<XmlSchemaComplexType>(TraverseComplexType);
            fork.AddTraverseMethod<XmlSchemaSimpleType>(TraverseSimpleType);
            fork.Run();
        }

        /// <summary>
        /// Visit types
        /// </summary>
        protected virtual void TraverseTypeName(XmlQualifiedName qualifiedName, TVisited visited)
        {
            // The built-in hook and the global type lookup are not exclusive. An XSD built-in name
            // first reaches TraverseBaseType, and then whatever GlobalTypes holds for the same
            // name is traversed as well.
            var typeCode = GetTypeCode(qualifiedName);

            if (typeCode != null)
            {
                TraverseBaseType((XmlTypeCode)typeCode, visited);
            }

            // A name that is not in GlobalTypes gives null, and TraverseAnnotated returns null for
            // it without creating a node.
            TraverseAnnotated(SchemaSet.GlobalTypes[qualifiedName] as XmlSchemaType, visited);
        }

        /// <summary>
        /// Gets an XmlTypeCode from an XmlQualifiedName
        /// </summary>
        public static XmlTypeCode? GetTypeCode(XmlQualifiedName qualifiedName)
        {
            // Only names in the XML Schema namespace can map to a type code. Any other namespace,
            // including the empty one, yields null and leaves the caller to the global type
            // lookup.
            if (!qualifiedName.Namespace.Equals("http://www.w3.org/2001/XMLSchema"))
            {
                return null;
            }
            // These two names are mapped by hand rather than through the name-based parse below.
            if (qualifiedName.Name == "anySimpleType")
            {
                return XmlTypeCode.AnyAtomicType;
            }
            if (qualifiedName.Name == "anyType")
            {
                return XmlTypeCode.Item;
            }
            try
            {
                // The parse ignores case, so XSD names in camel case match the enum's Pascal case.
                // For example, "dateTime" gives XmlTypeCode.DateTime and "string" gives
                // XmlTypeCode.String. A name with no matching member throws ArgumentException,
                // which becomes null.
                return (XmlTypeCode)Enum.Parse(typeof(XmlTypeCode), qualifiedName.Name, true);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>
        /// Visit an XmlSchemaUnique
        /// </summary>
        protected virtual void TraverseUnique(XmlSchemaUnique schemaUnique, TVisited visited)
        {
        }

        /// <summary>
        /// Visit an XmlSchemaWhiteSpaceFacet
        /// </summary>
        protected virtual void TraverseWhiteSpaceFacet(XmlSchemaWhiteSpaceFacet schemaWhiteSpaceFacet, TVisited visited)
        {
        }

        /// <summary>
        /// Visit an XmlSchemaXPath
        /// </summary>
        protected virtual void TraverseXPath(XmlSchemaXPath schemaXPath, TVisited visited)
        {
        }

        private void EnsureSchemaSetHelperExists()
        {
            // The helper and the manager are created once and then kept. Reassigning SchemaSet
            // afterwards would not rebuild either of them.
            if (schemaSetHelper == null)
            {
                schemaSetHelper = new SchemaSetHelper(SchemaSet);
                this.manager = this.schemaSetHelper.GetManager();
            }
        }
    }
}
