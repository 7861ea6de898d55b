/*
 * Formats an XML qualified name as "prefix:local" text, reusing the builder's mapped prefix or
 * registering a new one.
 */
namespace JALRERIX.Tools.WebControls.MForm.Generator
{
  using System.Xml;

  public class QualifiedNameTextCreator
  {
    public QualifiedNameTextCreator(XmlQualifiedName qualifiedName, FormBuilder builder)
    {
      this.QualifiedName = qualifiedName;
      this.Builder = builder;
    }

    public XmlQualifiedName QualifiedName { get; private set; }

    public FormBuilder Builder { get; private set; }

    public string QualifiedNameText
    {
      get 
      {
        // With no prefix the result is the bare local name, such as "order"; otherwise it is
        // "p:order".
        return string.IsNullOrEmpty(this.Prefix) ? this.LocalName : this.Prefix + ":" + this.LocalName;
      }
    }

    public string Prefix
    {
      get
      {
        if (this.Namespace == null)
        {
          return null;
        }
        else
        {
          // Reading Prefix for a namespace that is not yet mapped registers a new prefix on the
          // builder as a side effect.
          return this.Builder.Manager.LookupPrefix(this.Namespace) ?? this.Builder.RegisterNewPrefix(this.Namespace);
        }
      }
    }

    public string Namespace
    {
      get { return this.QualifiedName.Namespace; }
    }

    public string LocalName
    {
      get { return this.QualifiedName.Name; }
    }
  }
}
