/*
 * Base class for navigators driven by a single location step. Its factory picks the concrete
 * navigator from the step's runtime type.
 */
using System;
using JALRERIX.Tools.WebControls.MForm.Navigation.XPath;

namespace JALRERIX.Tools.WebControls.MForm.Navigation {

	public abstract class LocationStepNavigator<T,TLocator> : Navigator<T, TLocator> 
		where TLocator : LocationStep {
		
		protected LocationStepNavigator(INavigator<T> parent, TLocator locator) 
			: base(parent, locator) {
		}

		internal static INavigator<T> Create(INavigator<T> parent, LocationStep locationStep) {
			if (locationStep is CompoundLocationStep) {
				return new CompoundLocationStepNavigator<T>(parent, (CompoundLocationStep)locationStep);
			} else if (locationStep is SingleLocationStep) {
				return new SingleLocationStepNavigator<T>(parent, (SingleLocationStep)locationStep);
			}

			// Any other step type reaches this throw. A null step matches neither test and fails
			// with NullReferenceException on GetType.
			throw new InvalidOperationException("Unknown location step type:" + locationStep.GetType().Name);
		}
	}

}
