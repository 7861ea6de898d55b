/*
 * Writes generated properties into a companion code file of a designer project item through the
 * EnvDTE automation model. The companion is found among the item's children by a name ending in
 * the root-specific suffix, and it is created from a template when absent. Generate takes the
 * first class in that file, removes all of its members and has a PropertyGenerator emit one
 * property per definition.
 */
namespace JALRERIX.Tools.WebControls.MForm.Design.PropertiesGeneration
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using JALRERIX.Tools.WebControls.MForm.Controls;
  using EnvDTE;
  using EnvDTE80;
  using System.Diagnostics.CodeAnalysis;

  /// <summary>
  /// Generates properties on demand.
  /// </summary>
  /// <seealso cref="PropertyGenerator"/>
  internal class PropertiesGenerator
  {
    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This code is invoked internally by the designer")]
    public PropertiesGenerator(Root root, ProjectItem projectItem, IEnumerable<PropertyDefinition> propertyDefinitions)
    {
      this.Root = root;
      this.ProjectItem = projectItem;
      this.PropertyDefinitions = propertyDefinitions;
    }

    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This code is invoked internally by the designer")]
    public Root Root { get; private set; }

    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This code is invoked internally by the designer")]
    public ProjectItem ProjectItem { get; private set; }

    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This code is invoked internally by the designer")]
    public ProjectItem MFormProjectItem
    {
      get
      {
        // The result is not cached, so every read repeats the search and creates the file only
        // when nothing is found.
        return this.SearchForMFormProjectItem() ?? this.CreateMFormProjectItem();
      }
    }

    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This code is invoked internally by the designer")]
    public IEnumerable<PropertyDefinition> PropertyDefinitions { get; private set; }

    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This code is invoked internally by the designer")]
    private string MFormProjectItemSuffix
    {
      get
      {
        // For a root with ID "Form1" the suffix is ".Form1.mform.cs".
        return "." + this.Root.ID + ".mform.cs";
      }
    }

    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This code is invoked internally by the designer")]
    public void Generate()
    {
      // The FileCodeModel used is the one assigned to the *.mform.cs class
      var mFormFileCodeModel = (FileCodeModel2)this.MFormProjectItem.FileCodeModel;
      // Only the first class found in depth-first order receives the properties.
      var codeClass = SearchForClassElement(mFormFileCodeModel.CodeElements);
      this.GeneratePropertiesInClass(codeClass);
    }

    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This code is invoked internally by the designer")]
    private static CodeClass2 SearchForClassElement(CodeElements codeElements) 
    {
      // Each non-class element, such as a namespace, is searched through its children before the
      // next sibling; a class's own children are never searched.
      foreach (CodeElement codeElement in codeElements)
      {
        if (codeElement.Kind == vsCMElement.vsCMElementClass)
        {
          return codeElement as CodeClass2;
        }

        var innerResult = SearchForClassElement(codeElement.Children);
        if (innerResult != null)
          return innerResult;
      }

      return null;
    }

    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This code is invoked internally by the designer")]
    private static void RemoveMembers(CodeClass2 codeClass)
    {
      // Members are copied to a list first, so removing them does not change the live Children
      // collection while it is being enumerated.
      var list = new List<CodeElement>();
      foreach (CodeElement memberCodeElement in codeClass.Children)
        list.Add(memberCodeElement);
      foreach (CodeElement memberCodeElement in list)
        codeClass.RemoveMember(memberCodeElement);
    }

    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This code is invoked internally by the designer")]
    private ProjectItem SearchForMFormProjectItem()
    {
      foreach (ProjectItem projectItem in this.ProjectItem.ProjectItems)
      {
        // The match is ordinal and case-sensitive, only direct children are checked, and the first
        // match wins.
        if (projectItem.Name.EndsWith(this.MFormProjectItemSuffix, StringComparison.Ordinal))
        {
          return projectItem;
        }
      }
      return null;
    }

    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This code is invoked internally by the designer")]
    private ProjectItem CreateMFormProjectItem()
    {
      // The template path is the item's document path plus ".designer.cs"; for Page.aspx with root
      // ID Form1 the new item is named Page.Form1.mform.cs.
      return this.ProjectItem.ProjectItems.AddFromTemplate(this.ProjectItem.Document.FullName + ".designer.cs", Path.GetFileNameWithoutExtension(this.ProjectItem.Name) + this.MFormProjectItemSuffix);
    }
    
    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This code is invoked internally by the designer")]
    private void GeneratePropertiesInClass(CodeClass2 codeClass)
    {
      // Clearing first leaves the class holding only what this run generates; members from an
      // earlier run, hand-written ones included, are removed.
      RemoveMembers(codeClass);
      foreach (var propertyDefinition in this.PropertyDefinitions)
      {
        // Each definition gets its own generator, which shares the root and the target class, and
        // properties are added in the order the definitions enumerate.
        var propertyGenerator = new PropertyGenerator(this.Root, codeClass, propertyDefinition);
        propertyGenerator.Generate();
      }
    }
  }
}
