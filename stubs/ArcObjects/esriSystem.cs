// Stand-in of ArcObjects' ESRI.ArcGIS.esriSystem for running the add-in without ArcGIS:
// only the types and members that the add-in calls, written from those calls.
using System;
using System.Collections.Generic;

namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>
    /// Serves COM's named indexed properties in both of their C# forms: <c>x.Element[i]</c> here,
    /// and the get_/set_ methods on the owning class.
    /// </summary>
    public sealed class Indexed<TKey, TValue>
    {
        private readonly Func<TKey, TValue> _get;
        private readonly Action<TKey, TValue> _set;

        public Indexed(Func<TKey, TValue> get, Action<TKey, TValue> set = null)
        {
            _get = get;
            _set = set;
        }

        public TValue this[TKey key]
        {
            get { return _get(key); }
            set
            {
                if (_set == null) throw new NotSupportedException("The property is read-only.");
                _set(key, value);
            }
        }
    }

    public interface IClone
    {
        object Clone();
    }

    public interface IArray
    {
        int Count { get; }
        Indexed<int, object> Element { get; }
        object get_Element(int index);
        void Add(object unk);
        void RemoveAll();
    }

    public class ArrayClass : IArray
    {
        private readonly List<object> _items = new List<object>();

        public int Count { get { return _items.Count; } }
        public Indexed<int, object> Element { get { return new Indexed<int, object>(get_Element); } }
        public object get_Element(int index) { return _items[index]; }
        public void Add(object unk) { _items.Add(unk); }
        public void RemoveAll() { _items.Clear(); }
    }

    public class Array : ArrayClass
    {
    }

    public interface UID
    {
        object Value { get; set; }
    }

    public class UIDClass : UID
    {
        public object Value { get; set; }
    }
}
