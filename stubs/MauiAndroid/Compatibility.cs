// Microsoft.Maui.Controls.Compatibility（Xamarin.Forms 互換レンダラー: ViewRenderer<TElement, TNative>, CollectionViewRenderer）の
// Android 側の代役。要素を受け取ると OnElementChanged を呼び、Control に Android のビューを持つ。
using Android.Content;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Platform;

namespace Microsoft.Maui.Controls.Compatibility.Platform.Android
{
    /// <summary>要素を Android のビューとして表すレンダラー</summary>
    public abstract class VisualElementRenderer<TElement> : global::Android.Views.ViewGroup where TElement : VisualElement
    {
        protected VisualElementRenderer(Context context) : base(context) { }

        public TElement Element { get; private set; }

        /// <summary>要素を付け替え、OnElementChanged を呼ぶ。</summary>
        public void SetElement(TElement element)
        {
            var old = Element;
            Element = element;
            OnElementChanged(new ElementChangedEventArgs<TElement>(old, element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) { }
    }

    public abstract class ViewRenderer<TView, TPlatformView> : VisualElementRenderer<TView>
        where TView : View where TPlatformView : global::Android.Views.View
    {
        protected ViewRenderer(Context context) : base(context) { }

        public TPlatformView Control { get; private set; }

        protected void SetNativeControl(TPlatformView control)
        {
            if (Control != null) RemoveView(Control);
            Control = control;
            if (control != null) AddView(control);
        }
    }

    /// <summary>CollectionView のレンダラー（一覧の Android のビュー）</summary>
    public class CollectionViewRenderer : global::Android.Views.ViewGroup
    {
        /// <summary>
        /// An empty view group that shows no items, whereas the real renderer is a RecyclerView
        /// that lists the items.
        /// </summary>
        public CollectionViewRenderer(Context context) : base(context) { }
    }
}

namespace Microsoft.Maui.Controls.Compatibility.Hosting
{
    /// <summary>互換レンダラーの登録（Microsoft.Maui.Controls.Compatibility の代役）。部品の型とレンダラーの型の組を覚える。</summary>
    public static class MauiHandlersCollectionExtensions
    {
        static readonly Dictionary<Type, Type> renderers = new();

        /// <summary>登録済みの組（部品の型 → レンダラーの型）</summary>
        public static IReadOnlyDictionary<Type, Type> Renderers => renderers;

        public static Microsoft.Maui.Hosting.IMauiHandlersCollection AddCompatibilityRenderer(this Microsoft.Maui.Hosting.IMauiHandlersCollection handlers, Type controlType, Type rendererType)
        {
            // Only records the pair, and a later call for the same type replaces it. The real
            // extension makes the renderer the control's handler.
            renderers[controlType] = rendererType;
            return handlers;
        }
    }
}
