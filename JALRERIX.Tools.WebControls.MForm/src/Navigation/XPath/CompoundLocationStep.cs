using System;
using System.Collections.ObjectModel;

namespace JALRERIX.Tools.WebControls.MForm.Navigation.XPath
{
    /// <summary>
    /// Используется для составного шага в выборках на основе XPath
    /// </summary>
    public class CompoundLocationStep : LocationStep
    {
        /// <summary>
        /// Используем для хранения составных шагов
        /// </summary>
        private Collection<LocationStep> compoundElements = new Collection<LocationStep>();

        /// <summary>
        /// Возвращает составные выборки
        /// </summary>
        public Collection<LocationStep> CompoundElements
        {
            get { return compoundElements; }
        }

        /// <summary>
        /// Фабрика составного XPath шага
        /// </summary>
        /// <param name="locationStepText">Составной XPath шаг</param>
        /// <returns>Экземпляр составного XPath шага</returns>
        public static CompoundLocationStep Create(string locationStepText)
        {
            // Splits on every '|', as in the XPath union operator, with no handling of quotes or
            // brackets, so a '|' inside a predicate literal would also split the step.
            string[] stepElements = locationStepText.Split('|');
            CompoundLocationStep cLocationStep = new CompoundLocationStep();

            // The order of the parts is kept; each part is parsed as an ordinary step.
            foreach (string stepElement in stepElements)
                cLocationStep.CompoundElements.Add(LocationStep.Create(stepElement));

            return cLocationStep;
        }
    }
}
