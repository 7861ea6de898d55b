using System.Xml.Serialization;

using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using AjaxControlToolkit;

namespace JALRERIX.Tools.WebControls.MForm.Controls.ValueHandlers
{
    /// <summary>
    /// Обработчик ввода-вывода текста для лейблов
    /// </summary>
    [ClientScriptResource("JALRERIX.Tools.WebControls.MForm", "JALRERIX.Tools.WebControls.MForm.Controls.ValueHandlers.LabelValueHandler.js")]
    public class LabelValueHandler : StandardWebControlValueHandler<Label>
    {
        /// <summary>
        /// Скрытый контрол для хранения значения обрабатываемого лейбла
        /// </summary>
        private HtmlInputHidden hiddenInput;

        
        /// <summary>
        /// Используемый лейбл
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Label Label
        {
            get { return Control; }
            set { Control = value; }
        }

        /// <summary>
        /// Возвращает или задает значение обрабатываемого лейбла. Пока что только текст
        /// </summary>
        public override string Value
        {
            // The hidden input, not Label.Text, is the source of the value, because a label posts
            // nothing back and only the input survives a postback.
            get { return HiddenInput.Value; }
            set
            {
                HiddenInput.Value = value;
                // Keeps the visible text equal to the stored value; the input is created on
                // demand, so setting Value before child controls exist still works.
                Label.Text = value;
            }
        }

        /// <summary>
        /// Возвращает экземпляр текстового поля для хранения 
        /// значения обрабатываемого поля ввода текста
        /// </summary>
        /// <remarks>
        /// Если еще нет, то создает и добавляет в список дочерних
        /// элементов
        /// </remarks>
        protected HtmlInputHidden HiddenInput
        {
            get
            {
                // Created lazily and only once, so that Value and CreateChildControls share the
                // same instance.
                if (hiddenInput == null)
                {
                    hiddenInput = new HtmlInputHidden();
                    hiddenInput.Attributes.Add("class", "HiddenInput");
                }
                return hiddenInput;
            }
        }

        /// <summary>
        /// Обеспечивает создание дочерних элементов объекта.
        /// </summary>
        /// <remarks>
        /// <p>Сделал добавления HiddenInput-а (просто не работала установка <code>Value</code>).</p>
        /// </remarks>
        protected override void CreateChildControls()
        {
            // The input is added before the base children, so it is in the control tree when
            // postback data loads and the value can be restored.
            Controls.Add(HiddenInput);
            base.CreateChildControls();
        }
    }
}
