/*
 * Exposes the protected static date-order and comparison helpers of BaseCompareValidator to this
 * assembly.
 */
using System;
using System.Web.UI.WebControls;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Helper {
	internal class DummyCompareValidator : BaseCompareValidator {

		/// <summary>
		/// Validation is not supported; this subclass exists only for the helpers, and calling it
		/// throws.
		/// </summary>
		protected override bool EvaluateIsValid() {
			throw new NotSupportedException();
		}

		new public static string GetDateElementOrder() {
			return BaseCompareValidator.GetDateElementOrder();
		}

		new public static bool Compare(string leftText, string rightText, ValidationCompareOperator op, ValidationDataType type) {
			return BaseCompareValidator.Compare(leftText, rightText, op, type);
		}

	}

}
