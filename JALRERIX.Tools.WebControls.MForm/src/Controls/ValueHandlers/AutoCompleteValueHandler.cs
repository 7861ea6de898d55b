/*
 * Text box value handler that attaches an AutoCompleteExtender and can switch into a key mode
 * (AcceptResponsesOnly), where the stored value is a key kept in a hidden input while the visible
 * text box shows text looked up for that key. The lookup uses the TextForKey delegate when one is
 * set; otherwise it calls the extender's script service with the key as prefixText and count 1,
 * and uses the first result. CreateChildControls adds the hidden input only if the flag is already
 * true at that point, so the flag must be set before child controls are built. Setting Value or
 * TextForKey refreshes the text box through UpdateControlText.
 */
using System;
using System.ComponentModel;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using AjaxControlToolkit;
using JALRERIX.Tools.WebControls.MForm.ScriptReferences;

namespace JALRERIX.Tools.WebControls.MForm.Controls.ValueHandlers;

[ClientScriptResource("JALRERIX.Tools.WebControls.MForm",
    "JALRERIX.Tools.WebControls.MForm.Controls.ExtenderDuplicator.js")]
[ClientScriptResource("JALRERIX.Tools.WebControls.MForm",
    "JALRERIX.Tools.WebControls.MForm.Controls.ValueHandlers.AutoCompleteValueHandler.js")]
public class AutoCompleteValueHandler : TextBoxValueHandler
{
    private readonly AutoCompleteExtender extender = new();
    private HtmlInputHidden hiddenInput;
    private bool acceptResponsesOnly;
    private Func<string, string> textForKey;

    public Func<string, string> TextForKey
    {
        get => textForKey;
        set
        {
            textForKey = value;
            // Recomputes the shown text from the current Value; in key mode that reads the hidden
            // input, so a new delegate relabels the existing key.
            UpdateControlText(Value);
        }
    }

    [PersistenceMode(PersistenceMode.InnerProperty)]
    public AutoCompleteExtender Extender => extender;

    public override string Value
    {
        get
        {
            // In key mode the text box holds only display text, so the real value comes from the
            // hidden input.
            if(AcceptResponsesOnly)
                return HiddenInput.Value;

            return Control.Text;
        }
        set => UpdateControlText(value);
    }

    [DefaultValue(false)]
    public bool AcceptResponsesOnly
    {
        get => acceptResponsesOnly;
        set => acceptResponsesOnly = value;
    }

    protected HtmlInputHidden HiddenInput
    {
        get
        {
            // Created on first use, so Value can be read or set before or without
            // CreateChildControls adding the input.
            if(hiddenInput == null)
            {
                hiddenInput = new HtmlInputHidden();
                hiddenInput.Attributes.Add("class", "HiddenInput");
            }

            return hiddenInput;
        }
    }

    /// <summary>
    /// In view mode the stored key is shown as its looked-up text; otherwise the raw value is
    /// shown.
    /// </summary>
    protected override string DefaultViewModeControlValue => AcceptResponsesOnly ? GetTextForKey(Value) : Value;

    protected override void CreateChildControls()
    {
        base.CreateChildControls();
        extender.ID = "AC";
        // The extender binds to the text box by ID.
        extender.TargetControlID = Control.ID;
        Controls.Add(Extender);

        if(AcceptResponsesOnly)
            Controls.Add(HiddenInput);
    }

    private static string GetJavascriptSerializedValue(string serializedValue)
    {
        // Throws for input that is not JSON of this shape; GetValueFromResults catches that.
        var pair = new JavaScriptSerializer().Deserialize<Pair>(serializedValue);
        return pair.First.ToString();
    }

    /// <summary>
    /// Only the first result counts. If it deserializes to a Pair, First is used; when it is not
    /// such JSON, as for plain text, the raw string is kept. A null or empty array gives "".
    /// </summary>
    private static string GetValueFromResults(string[] values)
    {
        if(values == null || values.Length == 0)
            return string.Empty;

        try
        {
            return GetJavascriptSerializedValue(values[0]);
        }
        catch(InvalidOperationException)
        {
            return values[0];
        }
        catch(ArgumentException)
        {
            return values[0];
        }
    }

    private string GetTextForKey(string key)
    {
        return TextForKey != null ? TextForKey(key) : CallMethod(key);
    }

    private string CallMethod(string value)
    {
        // Null or empty keys skip the service call and come back unchanged.
        if(string.IsNullOrEmpty(value))
            return value;
        try
        {
            return GetAutoCompleteValue(value);
        }
        catch(ScriptServiceInvokerException)
        {
            // If the service call fails, the key itself is displayed instead of text.
            return value;
        }
    }

    private string[] GetAutoCompleteResults(string value)
    {
        var serviceInvoker = new ScriptServiceInvoker(ResolveClientUrl(extender.ServicePath),
            extender.ServiceMethod);
        serviceInvoker.AddParameter("prefixText", value);
        // Only one suggestion is asked for, using the key as the prefix.
        serviceInvoker.AddParameter("count", "1");

        return serviceInvoker.GetValue<string[]>();
    }

    private string GetAutoCompleteValue(string value)
    {
        string[] results = GetAutoCompleteResults(value);
        return GetValueFromResults(results);
    }

    private void UpdateControlText(string value)
    {
        if(AcceptResponsesOnly)
        {
            HiddenInput.Value = value;
            // Example: setting Value to a key stores that key in the hidden input and puts its
            // looked-up text in the box.
            Control.Text = GetTextForKey(value);
        }
        else
            Control.Text = value;
    }
}
