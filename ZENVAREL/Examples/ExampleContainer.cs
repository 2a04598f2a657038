using System.Collections.Generic;
using System.Linq;

namespace ZENVAREL.Examples {
  /// <summary>
  /// An Example container is a logical folder containing examples. It may contain sub-containers too.
  /// </summary>
  internal class ExampleContainer {
    /// <summary>
    /// Children keep insertion order; the menu sorts them by title. Add does not reject duplicates,
    /// so callers check ContainsItem or FindContainer first.
    /// </summary>
    private readonly List<ExampleContainer> m_Containers = new List<ExampleContainer>();
    private readonly List<ExampleItem> m_Items = new List<ExampleItem>();

    /// <summary>
    /// Initializes a new instance of the ExampleContainer class.
    /// </summary>
    public ExampleContainer(string strName) {
      Title = strName;
    }

    /// <summary>
    /// Returns the title of this example container.
    /// </summary>
    public string Title { get; }

    /// <summary>
    /// Returns the sub containers or <see cref="ExampleContainer"/>.
    /// </summary>
    public IReadOnlyCollection<ExampleContainer> ChildContainers => m_Containers;

    /// <summary>
    /// Returns the set of child <see cref="ExampleItem"/>.
    /// </summary>
    public IReadOnlyCollection<ExampleItem> ChildItems => m_Items;

    /// <summary>
    /// Adds an <see cref="ExampleContainer"/> to this container.
    /// </summary>
    public void Add(ExampleContainer Container) {
      m_Containers.Add(Container);
    }

    /// <summary>
    /// Adds an <see cref="ExampleItem"/> to this container.
    /// </summary>
    public void Add(ExampleItem Item) {
      m_Items.Add(Item);
    }

    /// <summary>
    /// Returns <c>true</c> if an <see cref="ExampleItem"/> with the specified title is
    ///   present in this container.
    /// </summary>
    public bool ContainsItem(string strItemName) {
      // Titles match ordinally and ignore case, so "Blink" and "BLINK" count as the same item.
      return ChildItems.FirstOrDefault(x => string.Equals(strItemName, x.Title, System.StringComparison.OrdinalIgnoreCase)) != null;
    }

    /// <summary>
    /// Returns <c>true</c> if an sub container with the specified title is
    ///   present in this container.
    /// </summary>
    public bool ContainsContainer(string strName) {
      return ChildContainers.FirstOrDefault(x => string.Equals(strName, x.Title, System.StringComparison.OrdinalIgnoreCase)) != null;
    }

    /// <summary>
    /// Returns the <see cref="ExampleContainer"/> specified by its title.
    /// </summary>
    public ExampleContainer FindContainer(string strName) {
      // Uses the same case-insensitive match; returns the first match, or null when none exists.
      return ChildContainers.FirstOrDefault(x => string.Equals(strName, x.Title, System.StringComparison.OrdinalIgnoreCase));
    }
  }
}
