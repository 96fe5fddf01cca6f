// Stand-in for the maker's Welririx.Core.Business base types (not the real framework): what the
// business components of src/ implement and what the applets call on them.
using System.Collections;
using Welririx.Core.Data;

namespace Welririx.Core.Business
{
    /// <summary>A business component: loaded by its key and written back to the data store.</summary>
    public interface IComponent
    {
        Result LoadByKey();
        Result Add();
        Result Update();
        Result Delete();
        Result Clear();
    }

    /// <summary>A property of a component that is itself a component.</summary>
    public interface IComponentProperty : IComponent { }

    /// <summary>A list of components, loaded through the filter properties set on it.</summary>
    public interface IComponentCollection : IComponent, ICollection
    {
        Result Load();
        bool IsLoaded { get; }
        Result SetOrderBy(string property, OrderByDirection direction);
    }
}

namespace Welririx.Core.Data
{
    public enum OrderByDirection { Ascending, Descending }
}
