/*
 * Adds a getter-only public property to a class through the Visual Studio code model, so that
 * generated code can reach one item of an MForm root by its path. The constructor stores the root,
 * the target class and the definition. Generate then uses the definition's name and type for the
 * property, and its path for the doc comment and the getter body. That getter body also names the
 * root by its ID. Nothing is checked before the code model is called.
 */
#region using
using System;
using System.Globalization;
using EnvDTE;
using EnvDTE80;
using JALRERIX.Tools.WebControls.MForm.Controls.Items;
using JALRERIX.Tools.WebControls.MForm.ExtensionMethods;
using JALRERIX.Tools.WebControls.MForm.Controls;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
#endregion

namespace JALRERIX.Tools.WebControls.MForm.Design.PropertiesGeneration
{
    /// <summary>
    /// Represents a man who creates all the nice properties for you
    /// </summary>
    internal class PropertyGenerator
    {
        #region Properties
        /// <summary>
        ///     Gets or sets the MForm root.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This code is invoked internally by the designer")]
        internal Root Root
        {
            get;
            private set;
        }
        /// <summary>
        /// Gets or sets the code class
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This code is invoked internally by the designer")]
        internal CodeClass2 CodeClass
        {
            get;
            private set;
        }
        /// <summary>
        /// Gets or sets the definition
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This code is invoked internally by the designer")]
        internal PropertyDefinition Definition
        {
            get;
            private set;
        }
        #endregion

        #region Constructors
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This code is invoked internally by the designer")]
        internal PropertyGenerator(Root root, CodeClass2 codeClass, PropertyDefinition definition)
        {
            Root = root;
            CodeClass = codeClass;
            Definition = definition;
        }
        #endregion

        /// <summary>
        /// Passing null as the setter name gives a property with only a getter, and position -1
        /// places it at the end of the class. The getter's default body is then cleared and
        /// replaced by a single return statement.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This code is invoked internally by the designer")]
        public void Generate()
        {
            
            // Create the property
            CodeProperty property = CodeClass.AddProperty(Definition.Name, null, Definition.ObjectType.FullName, -1, vsCMAccess.vsCMAccessPublic);
            // Add documentation
            property.DocComment = GetDocComment();
            // Add the functionality
            var getter = (EditPoint2)property.Getter.GetStartPoint(vsCMPart.vsCMPartBody).CreateEditPoint();
            // Removes everything from the start to the end of the getter body. The return line is
            // then written at indent level zero, and the line after it is indented three levels.
            getter.Delete(property.Getter.GetEndPoint(vsCMPart.vsCMPartBody));
            getter.Indent(null, 0);
            getter.Insert(GetReturnStatement());
            getter.InsertNewLine();
            getter.Indent(null, 3);
        }

        private String GetDocComment()
        {
            // The summary quotes the path and is wrapped in a doc root element.
            return "<doc><summary>\nGets the item that can be found using the '" + Definition.Path + "' path.\n</summary></doc>";
        }

        private String GetReturnStatement()
        {
            // With root ID "form1", path "a/b" and type X.Y, this yields: return
            // form1.SelectSingle("a/b") as X.Y;
            return String.Format(CultureInfo.InvariantCulture, "return {0}.SelectSingle(\"{1}\") as {2};", Root.ID, Definition.Path, Definition.ObjectType.FullName);
        }
    }
}
