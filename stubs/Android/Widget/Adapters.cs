// Android の android.widget のアダプターと一覧（IAdapter, IListAdapter, ISpinnerAdapter, BaseAdapter, ArrayAdapter,
// AdapterView, AbsListView, ListView, Spinner）の代役。アダプターを渡すと各行の GetView を呼んで行を子に持つ。
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public interface IAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        bool HasStableIds { get; }
        bool IsEmpty { get; }
        int ViewTypeCount { get; }
        int GetItemViewType(int position);
        void RegisterDataSetObserver(DataSetObserver observer);
        void UnregisterDataSetObserver(DataSetObserver observer);
    }

    public interface IListAdapter : IAdapter
    {
        bool AreAllItemsEnabled();
        bool IsEnabled(int position);
    }

    public interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }

    /// <summary>アダプターの基本形。</summary>
    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        private readonly List<DataSetObserver> observers = new List<DataSetObserver>();

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);
        public virtual bool HasStableIds => false;
        public virtual bool IsEmpty => Count == 0;
        public virtual int ViewTypeCount => 1;
        public virtual int GetItemViewType(int position) => 0;
        public virtual bool AreAllItemsEnabled() => true;
        public virtual bool IsEnabled(int position) => true;
        public void RegisterDataSetObserver(DataSetObserver observer) => observers.Add(observer);
        public void UnregisterDataSetObserver(DataSetObserver observer) => observers.Remove(observer);

        public virtual void NotifyDataSetChanged()
        {
            foreach (var o in observers.ToArray()) o.OnChanged();
        }

        public virtual void NotifyDataSetInvalidated()
        {
            foreach (var o in observers.ToArray()) o.OnInvalidated();
        }
    }

    /// <summary>型つきの項目を持つアダプター。</summary>
    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object;
    }

    /// <summary>項目の文字を一行ずつ TextView にするアダプター。</summary>
    public class ArrayAdapter<T> : BaseAdapter<T>
    {
        private readonly List<T> items;
        private readonly int resource;

        public ArrayAdapter(Context context, int resource) : this(context, resource, new List<T>()) { }

        public ArrayAdapter(Context context, int resource, IList<T> objects)
        {
            Context = context;
            this.resource = resource;
            items = new List<T>(objects ?? new List<T>());
        }

        public ArrayAdapter(Context context, int resource, T[] objects) : this(context, resource, (IList<T>)objects) { }

        public Context Context { get; }

        public override T this[int position] => items[position];

        public override int Count => items.Count;

        public override long GetItemId(int position) => position;

        public void Add(T item) { items.Add(item); NotifyDataSetChanged(); }

        public void AddAll(ICollection<T> collection) { items.AddRange(collection); NotifyDataSetChanged(); }

        public void Clear() { items.Clear(); NotifyDataSetChanged(); }

        public void Remove(T item) { items.Remove(item); NotifyDataSetChanged(); }

        public int GetPosition(T item) => items.IndexOf(item);

        /// <summary>
        /// The resource is ignored here, unlike Android, which keeps it as the layout for drop-down
        /// rows.
        /// </summary>
        public void SetDropDownViewResource(int resource) { }

        /// <summary>
        /// Builds a bare TextView and ignores the resource given to the constructor, unlike
        /// Android's ArrayAdapter, which inflates that layout resource for each row.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView as TextView ?? new TextView(Context) { Id = Android.Resource.Id.Text1 };
            view.Text = items[position]?.ToString() ?? "";
            return view;
        }
    }

    public class ArrayAdapter : ArrayAdapter<object>
    {
        public ArrayAdapter(Context context, int resource) : base(context, resource) { }

        public ArrayAdapter(Context context, int resource, IList<object> objects) : base(context, resource, objects) { }
    }

    /// <summary>アダプターの行を並べるビュー。</summary>
    public abstract class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;

        protected AdapterView(Context context) : base(context) { }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public abstract IAdapter RawAdapter { get; }

        public int Count => RawAdapter?.Count ?? 0;

        public Java.Lang.Object GetItemAtPosition(int position) => RawAdapter?.GetItem(position);

        public long GetItemIdAtPosition(int position) => RawAdapter?.GetItemId(position) ?? long.MinValue;

        /// <summary>
        /// Every row counts as visible here: the first is always 0 and the last is Count - 1.
        /// Android reports only the rows on screen.
        /// </summary>
        public int FirstVisiblePosition => 0;

        public int LastVisiblePosition => Count - 1;

        public int SelectedItemPosition { get; protected set; } = InvalidPosition;

        public Java.Lang.Object SelectedItem => SelectedItemPosition >= 0 && SelectedItemPosition < Count ? GetItemAtPosition(SelectedItemPosition) : null;

        public int GetPositionForView(View view)
        {
            for (View v = view; v != null; v = v.Parent as View)
            {
                if (v.Parent == this) return IndexOfChild(v);
            }
            return InvalidPosition;
        }

        /// <summary>行のクリックを知らせる。</summary>
        public bool PerformItemClick(View view, int position, long id)
        {
            bool handled = false;
            if (itemClickListener != null) { itemClickListener.OnItemClick(this, view, position, id); handled = true; }
            if (ItemClick != null) { ItemClick(this, new ItemClickEventArgs(this, view, position, id)); handled = true; }
            return handled;
        }

        public bool PerformItemLongClick(View view, int position, long id)
        {
            if (ItemLongClick == null) return false;
            var e = new ItemLongClickEventArgs(true, this, view, position, id);
            ItemLongClick(this, e);
            return e.Handled;
        }

        /// <summary>選択を変え、ItemSelected を起こす。</summary>
        protected void ChangeSelection(int position)
        {
            if (SelectedItemPosition == position) return;
            SelectedItemPosition = position;
            if (position >= 0 && position < Count)
            {
                itemSelectedListener?.OnItemSelected(this, GetChildAt(position), position, GetItemIdAtPosition(position));
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, GetChildAt(position), position, GetItemIdAtPosition(position)));
            }
            else
            {
                itemSelectedListener?.OnNothingSelected(this);
                NothingSelected?.Invoke(this, new NothingSelectedEventArgs(this));
            }
        }

        private IOnItemClickListener itemClickListener;
        private IOnItemSelectedListener itemSelectedListener;

        public IOnItemClickListener OnItemClickListener { get => itemClickListener; set => itemClickListener = value; }

        public IOnItemSelectedListener OnItemSelectedListener { get => itemSelectedListener; set => itemSelectedListener = value; }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public event EventHandler<NothingSelectedEventArgs> NothingSelected;

        /// <summary>アダプターの全行を GetView で作り直す。</summary>
        internal void Populate()
        {
            var old = Enumerable.Range(0, ChildCount).Select(GetChildAt).ToList();
            RemoveAllViews();
            var adapter = RawAdapter;
            if (adapter == null) return;
            for (int i = 0; i < adapter.Count; i++)
            {
                var row = adapter.GetView(i, i < old.Count ? old[i] : null, this);
                if (row == null) continue;
                if (row.Parent is ViewGroup p) p.RemoveView(row);
                AddView(row);
            }
        }

        public interface IOnItemClickListener
        {
            void OnItemClick(AdapterView parent, View view, int position, long id);
        }

        public interface IOnItemSelectedListener
        {
            void OnItemSelected(AdapterView parent, View view, int position, long id);
            void OnNothingSelected(AdapterView parent);
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemLongClickEventArgs : ItemClickEventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id) : base(parent, view, position, id) { Handled = handled; }
            public bool Handled { get; set; }
        }

        public class ItemSelectedEventArgs : ItemClickEventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id) { }
        }

        public class NothingSelectedEventArgs : EventArgs
        {
            public NothingSelectedEventArgs(AdapterView parent) { Parent = parent; }
            public AdapterView Parent { get; }
        }
    }

    /// <summary>型つきアダプターの AdapterView。</summary>
    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        private T adapter;
        private readonly DataSetObserver observer;

        protected AdapterView(Context context) : base(context) { observer = new DataSetObserver(Populate); }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { observer = new DataSetObserver(Populate); }

        public override IAdapter RawAdapter => adapter;

        public virtual T Adapter
        {
            get => adapter;
            set
            {
                adapter?.UnregisterDataSetObserver(observer);
                adapter = value;
                adapter?.RegisterDataSetObserver(observer);
                Populate();
                AfterAdapterSet();
            }
        }

        protected virtual void AfterAdapterSet() { }
    }

    public enum ChoiceMode
    {
        None = 0,
        Single = 1,
        Multiple = 2,
    }

    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        protected AbsListView(Context context) : base(context) { }

        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public ChoiceMode ChoiceMode { get; set; }

        public int CheckedItemPosition { get; private set; } = InvalidPosition;

        /// <summary>
        /// Keeps a single checked position whatever ChoiceMode is. Android ignores this call when
        /// ChoiceMode is None and keeps several checked rows in Multiple mode.
        /// </summary>
        public void SetItemChecked(int position, bool value) => CheckedItemPosition = value ? position : (CheckedItemPosition == position ? InvalidPosition : CheckedItemPosition);

        public bool IsItemChecked(int position) => CheckedItemPosition == position;

        /// <summary>
        /// Does nothing here, unlike Android, which scrolls the list toward the position.
        /// </summary>
        public void SmoothScrollToPosition(int position) { }

        public bool FastScrollEnabled { get; set; }
    }

    /// <summary>縦の一覧。</summary>
    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context) { }

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }

        public Drawable Divider { get; set; }

        public int DividerHeight { get; set; }

        public void SetSelection(int position) => ChangeSelection(position);
    }

    /// <summary>選択欄。</summary>
    public class Spinner : AdapterView<ISpinnerAdapter>
    {
        public Spinner(Context context) : base(context) { Focusable = true; }

        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { Focusable = true; }

        protected override void AfterAdapterSet() => ChangeSelection(Count > 0 ? 0 : InvalidPosition);

        public void SetSelection(int position) => ChangeSelection(position);

        /// <summary>
        /// The animate argument is ignored.
        /// </summary>
        public void SetSelection(int position, bool animate) => ChangeSelection(position);
    }
}

namespace Android.Database
{
    /// <summary>アダプターの変化を聞く。</summary>
    public class DataSetObserver : Java.Lang.Object
    {
        private readonly Action changed;

        public DataSetObserver() { }

        internal DataSetObserver(Action changed) { this.changed = changed; }

        public virtual void OnChanged() => changed?.Invoke();

        public virtual void OnInvalidated() => changed?.Invoke();
    }
}
