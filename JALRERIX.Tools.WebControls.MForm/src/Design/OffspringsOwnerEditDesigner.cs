using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using JALRERIX.Tools.WebControls.MForm.Controls;

namespace JALRERIX.Tools.WebControls.MForm.Design
{
    /// <summary>
    /// Design-time designer that shows the Contents template of an OffspringsOwner as a single
    /// editable template.
    /// </summary>
    public class OffspringsOwnerEditDesigner : SingleTemplateControlDesigner
    {
        #region Public Properties

        public OffspringsOwner OffspringsOwner
        {
            // This is null if the designed control is not an OffspringsOwner, and the overrides
            // below would then throw.
            get { return ViewControl as OffspringsOwner; }
        }
        #endregion Public Properties

        #region Override Properties
        /// <summary>Текущий шаблон.</summary>
        /// <remarks>
        /// Просто закрепляет весь текущий на теущий
        /// (Понадобилась при расширении класса TemplatedMultiForm)
        /// </remarks>
        protected override ITemplate CurrentTemplate
        {
            // Always edits Contents, whatever template the base class would pick, so derived
            // owners share one template region.
            get { return OffspringsOwner.Contents; }
        }
        
        /// <summary>
        /// TemplatePropertyName
        /// </summary>
        /// <remarks>
        /// Имя свойства, хранящего шаблон классе
        /// </remarks>
        protected override string TemplatePropertyName
        {
            // Must match the name of the template property on OffspringsOwner, or the designer
            // cannot persist template edits.
            get { return "Contents"; }
        }
        
        /// <summary>
        /// Начало HTML-кода в дизайн-режиме
        /// </summary>
        protected override string ContainerDesignTimeHtmlContentBeginning
        {
            get
            {
                // DisplayName is concatenated without HTML encoding, so markup in it is written
                // straight into the design surface.
                return "<tr><th style=\"border: 1px solid black; text-align: left; padding: 1px;\">"
                    + OffspringsOwner.GetType().Name + " - " + OffspringsOwner.DisplayName
                    + "</th></tr>";
            }
        }
        #endregion
    }
}
