// Stand-in for the maker's data layer (not the real framework): one DataSet, a table per component
// type (named by its moniker), read from and written to the XML file that the setting DataFile names.
// Business components load and save through the Component and ComponentCollection bases.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Welririx.Core.Data;

namespace Welririx.Core.Data
{
    public static class DataStore
    {
        private static DataSet s_data;

        /// <summary>The data file; the setting DataFile unless Open named another.</summary>
        public static string FileName { get; private set; }

        public static DataSet Data
        {
            get
            {
                if (s_data == null) Open(ConfigurationManager.AppSettings["DataFile"]);
                return s_data;
            }
        }

        public static void Open(string fileName)
        {
            FileName = fileName;
            s_data = new DataSet("Data");
            if (fileName != null && File.Exists(fileName)) s_data.ReadXml(fileName);
        }

        /// <summary>The table of a component type; null when it does not exist and create is false.</summary>
        public static DataTable Table(string name, bool create)
        {
            DataTable table = Data.Tables[name];
            if (table == null && create) table = Data.Tables.Add(name);
            return table;
        }

        public static void Save()
        {
            if (FileName != null) Data.WriteXml(FileName);
        }

        /// <summary>Keys of 1 or less mean "none": a new key is the largest plus one, and at least 2.</summary>
        public static int NewKey(DataTable table, string keyColumn)
        {
            int max = 1;
            if (table.Columns.Contains(keyColumn))
                foreach (DataRow row in table.Rows)
                    if (row.RowState != DataRowState.Deleted) max = Math.Max(max, Converter.CastToInt(row[keyColumn]));
            return max + 1;
        }

        internal static string ToText(object value)
        {
            // An enum value goes by its first name, where several names share it.
            if (value is Enum) return value.GetType().GetFields(BindingFlags.Public | BindingFlags.Static).First(f => f.GetValue(null).Equals(value)).Name;
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            IFormattable formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : Converter.CastToString(value);
        }

        /// <summary>Text to a value of the type; null when the text does not fit the type.</summary>
        public static object FromText(string text, Type type)
        {
            text = text ?? "";
            try
            {
                if (type == typeof(string)) return text;
                if (type.IsEnum) return Enum.IsDefined(type, text) ? Enum.Parse(type, text) : null;
                if (type == typeof(bool)) { bool b; return bool.TryParse(text.Trim(), out b) ? (object)b : null; }
                if (type == typeof(DateTime))
                    return text.Trim() == "" ? NullDefault.DateTimeDefault : DateTime.Parse(text, CultureInfo.InvariantCulture);
                if (text.Trim() == "") return Convert.ChangeType(0, type);
                return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
            catch (FormatException) { return null; }
            catch (OverflowException) { return null; }
        }
    }
}

namespace Welririx.Core.Business
{
    /// <summary>
    /// A component stored as one row of its type's table: each public read-write property of a
    /// plain type is a column, and each component property a column holding that component's key.
    /// </summary>
    public abstract class Component : IComponent
    {
        protected Component() { Clear(); }

        protected virtual string TableName { get { return GetType().FullName; } }

        /// <summary>The key property: the type's name plus "Key" unless the type says otherwise.</summary>
        protected virtual string KeyName { get { return GetType().Name + "Key"; } }

        public object KeyValue
        {
            get { return GetType().GetProperty(KeyName).GetValue(this, null); }
            set { PropertyInfo p = GetType().GetProperty(KeyName); p.SetValue(this, DataStore.FromText(Converter.CastToString(value), p.PropertyType), null); }
        }

        private bool HasKey { get { object key = KeyValue; return key is int ? (int)key > 1 : Converter.CastToString(key) != ""; } }

        /// <summary>The properties a component has values in: plain read-write ones and components.</summary>
        private IEnumerable<PropertyInfo> Properties
        {
            get
            {
                return GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && (IsPlain(p.PropertyType) ? p.CanWrite : typeof(Component).IsAssignableFrom(p.PropertyType) || typeof(IComponent).IsAssignableFrom(p.PropertyType)));
            }
        }

        /// <summary>The stored ones: all but those marked [XmlIgnore], which live on the page only.</summary>
        private IEnumerable<PropertyInfo> Columns
        {
            get { return Properties.Where(p => !p.IsDefined(typeof(System.Xml.Serialization.XmlIgnoreAttribute), true)); }
        }

        private static bool IsPlain(Type t)
        {
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(DateTime) || t == typeof(decimal);
        }

        protected DataRow FindRow()
        {
            DataTable table = DataStore.Table(TableName, false);
            if (table == null || !table.Columns.Contains(KeyName)) return null;
            string key = DataStore.ToText(KeyValue);
            return table.Rows.Cast<DataRow>().FirstOrDefault(r => r.RowState != DataRowState.Deleted && Converter.CastToString(r[KeyName]) == key);
        }

        public virtual Result LoadByKey()
        {
            DataRow row = HasKey ? FindRow() : null;
            if (row == null) return Result.NoDataFound;
            Fill(row);
            return Result.Success;
        }

        /// <summary>Loads the first row whose column has that value; no such row gives NoDataFound.</summary>
        protected Result LoadBy(string property, object value)
        {
            DataTable table = DataStore.Table(TableName, false);
            string text = DataStore.ToText(value);
            DataRow row = table == null || !table.Columns.Contains(property) ? null
                : table.Rows.Cast<DataRow>().FirstOrDefault(r => r.RowState != DataRowState.Deleted && string.Equals(Converter.CastToString(r[property]).Trim(), text.Trim(), StringComparison.OrdinalIgnoreCase));
            if (row == null) return Result.NoDataFound;
            Fill(row);
            return Result.Success;
        }

        public virtual Result Add()
        {
            DataTable table = DataStore.Table(TableName, true);
            if (KeyValue is int) KeyValue = DataStore.NewKey(table, KeyName);
            DataRow row = table.NewRow();
            Write(row);
            table.Rows.Add(row);
            DataStore.Save();
            return Result.Success;
        }

        public virtual Result Update()
        {
            DataRow row = FindRow();
            if (row == null) return new Result(this, 1, ResultSeverity.Error, "No " + GetType().Name + " " + KeyValue + " to update");
            Write(row);
            DataStore.Save();
            return Result.Success;
        }

        public virtual Result Delete()
        {
            DataRow row = FindRow();
            if (row != null) { row.Table.Rows.Remove(row); DataStore.Save(); }
            return Result.Success;
        }

        /// <summary>Resets every property, the key too: "" for text, 0, false, and no date.</summary>
        public virtual Result Clear()
        {
            foreach (PropertyInfo p in Properties)
            {
                if (!IsPlain(p.PropertyType)) { IComponent nested = p.GetValue(this, null) as IComponent; if (nested != null) nested.Clear(); }
                else if (p.PropertyType == typeof(string)) p.SetValue(this, NullDefault.StringDefault, null);
                else if (p.PropertyType == typeof(DateTime)) p.SetValue(this, NullDefault.DateTimeDefault, null);
                else p.SetValue(this, Activator.CreateInstance(p.PropertyType), null);
            }
            return Result.Success;
        }

        /// <summary>Takes the values of a row; component properties get their key and are loaded.</summary>
        public void Fill(DataRow row)
        {
            foreach (PropertyInfo p in Columns)
            {
                if (!row.Table.Columns.Contains(p.Name) || row[p.Name] is DBNull) continue;
                string text = Converter.CastToString(row[p.Name]);
                if (IsPlain(p.PropertyType))
                {
                    object value = DataStore.FromText(text, p.PropertyType);
                    if (value != null) p.SetValue(this, value, null);
                }
                else
                {
                    Component nested = p.GetValue(this, null) as Component;
                    if (nested == null) continue;
                    nested.Clear();
                    nested.KeyValue = text;
                    nested.LoadByKey();
                }
            }
        }

        private void Write(DataRow row)
        {
            foreach (PropertyInfo p in Columns)
            {
                object value = p.GetValue(this, null);
                if (!IsPlain(p.PropertyType)) value = value is Component ? ((Component)value).KeyValue : null;
                if (!row.Table.Columns.Contains(p.Name)) row.Table.Columns.Add(p.Name);
                row[p.Name] = value == null ? (object)DBNull.Value : DataStore.ToText(value);
            }
        }

        /// <summary>The stored components of a type that the filter takes.</summary>
        public static List<T> Stored<T>(Func<T, bool> filter) where T : Component, new()
        {
            List<T> items = new List<T>();
            DataTable table = DataStore.Table(typeof(T).FullName, false);
            if (table == null) return items;
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                T item = new T();
                item.Fill(row);
                if (filter(item)) items.Add(item);
            }
            return items;
        }

        /// <summary>Deletes the stored components of a type that the filter takes.</summary>
        public static Result DeleteStored<T>(Func<T, bool> filter) where T : Component, new()
        {
            Result result = Result.Success;
            foreach (T item in Stored(filter)) result += item.Delete();
            return result;
        }

        /// <summary>Copies the plain properties and the component keys of another of the same type.</summary>
        protected void CopyValues(Component source)
        {
            foreach (PropertyInfo p in Columns)
            {
                if (IsPlain(p.PropertyType)) p.SetValue(this, p.GetValue(source, null), null);
                else if (p.CanWrite) p.SetValue(this, p.GetValue(source, null), null);
                else
                {
                    Component mine = p.GetValue(this, null) as Component, theirs = p.GetValue(source, null) as Component;
                    if (mine != null && theirs != null) { mine.Clear(); mine.KeyValue = theirs.KeyValue; mine.LoadByKey(); }
                }
            }
        }
    }

    /// <summary>A list of components of one type, loaded from its table through a filter.</summary>
    public abstract class ComponentCollection<T> : IComponentCollection where T : Component, new()
    {
        protected readonly List<T> Items = new List<T>();
        private string m_orderBy;
        private OrderByDirection m_direction;

        public bool IsLoaded { get; private set; }
        public int Count { get { return Items.Count; } }
        public T this[int index] { get { return Items[index]; } }

        /// <summary>Which stored rows Load takes; all of them unless a collection narrows it.</summary>
        protected virtual bool Filter(T item) { return true; }

        public virtual Result Load() { return LoadWhere(Filter); }

        protected Result LoadWhere(Func<T, bool> filter)
        {
            Items.Clear();
            Items.AddRange(Component.Stored(filter));
            if (m_orderBy != null)
            {
                PropertyInfo p = typeof(T).GetProperty(m_orderBy);
                List<T> sorted = (m_direction == OrderByDirection.Ascending ? Items.OrderBy(i => p.GetValue(i, null)) : Items.OrderByDescending(i => p.GetValue(i, null))).ToList();
                Items.Clear();
                Items.AddRange(sorted);
            }
            IsLoaded = true;
            return Result.Success;
        }

        public Result SetOrderBy(string property, OrderByDirection direction) { m_orderBy = property; m_direction = direction; return Result.Success; }

        public virtual Result Clear() { Items.Clear(); IsLoaded = false; return Result.Success; }
        public virtual Result LoadByKey() { return Load(); }
        public virtual Result Add() { return Each(i => i.Add()); }
        public virtual Result Update() { return Each(i => i.Update()); }
        public virtual Result Delete() { return Each(i => i.Delete()); }

        protected Result Each(Func<T, Result> action)
        {
            Result result = Result.Success;
            foreach (T item in Items.ToList()) result += action(item);
            return result;
        }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
        public void CopyTo(Array array, int index) { ((ICollection)Items).CopyTo(array, index); }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return this; } }
    }
}
