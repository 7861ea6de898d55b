/*
 * Attribute, usable only on properties, that carries a settable Name string.
 */
using System;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Helper;

[AttributeUsage(AttributeTargets.Property)]
public sealed class AttributePropertyAttribute : Attribute
{
    public string Name { get; set; }
}
