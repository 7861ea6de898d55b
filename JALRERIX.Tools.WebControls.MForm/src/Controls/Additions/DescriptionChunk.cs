namespace JALRERIX.Tools.WebControls.MForm.Controls.Additions
{
    /// <summary>
    /// Кусочек описания для плюшки
    /// </summary>
    public abstract class DescriptionChunk
    {
        /// <summary>
        /// Используемый класс чанка
        /// </summary>
        public abstract string ClassName { get; }
    }
}
