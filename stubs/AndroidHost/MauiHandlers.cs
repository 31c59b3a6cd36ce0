// MAUI の Android 側ハンドラーの代役: 画面の部品ごとに Android（代役）のビューを作り（Handler.PlatformView）、
// 部品の木と同じ形にビューの木を組んでアクティビティに載せる。文字・表示・有効・入切は MAUI の部品と行き来させ、
// 入力欄の確定（EditorAction の Done）とボタンのクリック、タップ（TapGestureRecognizer）と一覧（CollectionView）の行の
// タップを MAUI の部品へ伝える。大きさと配置は MAUI のレイアウト（MauiHost が画面ごとに Measure / Arrange）に任せる。
using Android.Content;
using Android.Widget;
using AndroidX.Core.Widget;
using Google.Android.Material.ImageView;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using AView = Android.Views.View;
using AViewGroup = Android.Views.ViewGroup;
using ViewStates = Android.Views.ViewStates;

namespace ZaikoSuiteHost;

/// <summary>
/// 部品１つの Android 側。ビューは部品の種類で決める（入力欄は EditText、ラベルは TextView、レイアウトは LayoutViewGroup…）。
/// </summary>
sealed class HostViewHandler : ViewHandler<IView, AView>
{
    static readonly PropertyMapper<IView, HostViewHandler> mapper = new();

    // Focus() / Unfocus() は Android のビューのフォーカスで答える
    static readonly CommandMapper<IView, HostViewHandler> commands = new()
    {
        [nameof(IView.Focus)] = (handler, _, args) =>
        {
            bool focused = handler.PlatformView.RequestFocus();
            if (args is RetrievePlatformValueRequest<bool> request) request.TrySetResult(focused);
        },
        [nameof(IView.Unfocus)] = (handler, _, _) => handler.PlatformView.ClearFocus(),
        // 大きさ・配置が変わった部品は画面を並べ直させる（Android の RequestLayout）
        [nameof(IView.InvalidateMeasure)] = (_, _, _) => MauiHost.RequestLayout(),
    };

    public HostViewHandler() : base(mapper, commands) { }

    static Context Context => Android.App.AndroidHost.CurrentActivity ?? Android.App.Application.Context;

    /// <summary>
    /// 大きさを測る（Android の onMeasure）。指定の幅・高さはそのまま、レイアウト・ページ・枠は MAUI のレイアウトで中身を測る。
    /// 文字や画像の大きさは描かないので測らない（0）。
    /// </summary>
    public override Size GetDesiredSize(double widthConstraint, double heightConstraint)
    {
        var view = VirtualView;
        bool fixedWidth = Microsoft.Maui.Primitives.Dimension.IsExplicitSet(view.Width), fixedHeight = Microsoft.Maui.Primitives.Dimension.IsExplicitSet(view.Height);
        double width = fixedWidth ? view.Width : widthConstraint, height = fixedHeight ? view.Height : heightConstraint;
        var measured = view is ICrossPlatformLayout layout ? layout.CrossPlatformMeasure(width, height) : Size.Zero;
        return new Size(fixedWidth ? width : Math.Min(measured.Width, widthConstraint), fixedHeight ? height : Math.Min(measured.Height, heightConstraint));
    }

    /// <summary>配置する（Android の onLayout）。レイアウト・ページ・枠は MAUI のレイアウトで子を並べる。</summary>
    public override void PlatformArrange(Rect frame)
    {
        base.PlatformArrange(frame);
        if (VirtualView is ICrossPlatformLayout layout) layout.CrossPlatformArrange(new Rect(0, 0, frame.Width, frame.Height));
    }

    protected override AView CreatePlatformView() => VirtualView switch
    {
        InputView => new EditText(Context),
        Label => new TextView(Context),
        Microsoft.Maui.Controls.Switch => new Android.Widget.Switch(Context),
        Microsoft.Maui.Controls.Button => new Android.Widget.Button(Context),
        Microsoft.Maui.Controls.ImageButton => new ShapeableImageView(Context),
        Microsoft.Maui.Controls.Image => new ImageView(Context),
        Microsoft.Maui.Controls.ScrollView => new NestedScrollView(Context),
        IVisualTreeElement => new LayoutViewGroup(Context),
        _ => new AView(Context),
    };

    protected override void ConnectHandler(AView view)
    {
        base.ConnectHandler(view);
        var element = (VisualElement)VirtualView;
        element.PropertyChanged += (_, e) => Update(element, view, e.PropertyName);
        Update(element, view, null);

        switch (element)
        {
            case InputView input when view is EditText edit:
                edit.TextChanged += (_, _) => { if (input.Text != edit.Text) input.Text = edit.Text; };
                // Only Done sends Completed here, while MAUI's Entry handler also sends it when an
                // Enter key is released (IME_NULL).
                edit.EditorAction += (_, e) =>
                {
                    // MAUI の Entry は IME の確定で Completed を起こす
                    if (e.ActionId == Android.Views.InputMethods.ImeAction.Done && input is Entry entry) entry.SendCompleted();
                };
                break;
            case Microsoft.Maui.Controls.Switch sw when view is Android.Widget.Switch aswitch:
                aswitch.CheckedChange += (_, e) => sw.IsToggled = e.IsChecked;
                break;
            case IButtonController button:
                view.Click += (_, _) => button.SendClicked();
                break;
        }
        if (element is View tapTarget)
        {
            // Android の MAUI と同じく、タップの認識（TapGestureRecognizer）がある部品はタッチを受けて Tapped を起こす
            view.Touch += (_, e) =>
            {
                // Only recognizers that need one tap are counted, so double-tap recognizers never
                // fire here, while MAUI's Android handler also detects multi-tap gestures.
                var taps = tapTarget.GestureRecognizers.OfType<TapGestureRecognizer>().Where(t => t.NumberOfTapsRequired == 1).ToList();
                e.Handled = taps.Count > 0 && tapTarget.IsEnabled;
                if (!e.Handled || e.Event.Action != Android.Views.MotionEventActions.Up) return;
                foreach (var tap in taps) SendTapped.Invoke(tap, [tapTarget, null]);
            };
        }
    }

    static readonly System.Reflection.MethodInfo SendTapped = typeof(TapGestureRecognizer).GetMethod("SendTapped",
        System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

    /// <summary>部品の値をビューへ写す（name が null なら全部）。</summary>
    static void Update(VisualElement element, AView view, string name)
    {
        if (name is null or nameof(VisualElement.IsVisible)) view.Visibility = element.IsVisible ? ViewStates.Visible : ViewStates.Gone;
        if (name is null or nameof(VisualElement.IsEnabled)) view.Enabled = element.IsEnabled;
        // Only visibility, the enabled state and the text, placeholder and toggle values below are
        // copied, while MAUI's Android handlers also map colors, fonts, alignment and the other
        // properties.
        switch (element)
        {
            case InputView input when view is EditText edit:
                if ((name is null or nameof(InputView.Text)) && edit.Text != (input.Text ?? "")) edit.Text = input.Text ?? "";
                if (name is null or nameof(InputView.Placeholder)) edit.Hint = input.Placeholder;
                break;
            case Label label when view is TextView text:
                if (name is null or nameof(Label.Text)) text.Text = label.Text ?? "";
                break;
            case Microsoft.Maui.Controls.Button button when view is TextView text:
                if (name is null or nameof(Microsoft.Maui.Controls.Button.Text)) text.Text = button.Text ?? "";
                break;
            case Microsoft.Maui.Controls.Switch sw when view is Android.Widget.Switch aswitch:
                if (name is null or nameof(Microsoft.Maui.Controls.Switch.IsToggled)) aswitch.Checked = sw.IsToggled;
                break;
        }
    }
}

/// <summary>アプリ（Application）の Android 側。MauiContext（サービス）を持つだけ。</summary>
sealed class HostApplicationHandler : ElementHandler<IApplication, Android.App.Application>
{
    public HostApplicationHandler() : base(new PropertyMapper<IApplication, HostApplicationHandler>()) { }

    protected override Android.App.Application CreatePlatformElement() => (Android.App.Application)Android.App.Application.Context;
}

/// <summary>ウィンドウの Android 側（アクティビティ）。MauiContext（サービス）を持つ。</summary>
sealed class HostWindowHandler : ElementHandler<IWindow, Android.App.Activity>
{
    public HostWindowHandler() : base(new PropertyMapper<IWindow, HostWindowHandler>()) { }

    protected override Android.App.Activity CreatePlatformElement() => Android.App.AndroidHost.CurrentActivity;
}

/// <summary>
/// 画面の部品にハンドラーを付け、部品の木どおりに Android のビューの木を組む。
/// </summary>
static class HostViews
{
    /// <summary>element とその子孫にハンドラーを付け、子のビューを親のビューに並べる。element のビューを返す。</summary>
    public static AView Build(Element element, IMauiContext context)
    {
        if (element is not VisualElement visual) return null;
        if (element is ItemsView items) HostItems.Realize(items, context);

        // 子から先に付ける（ハンドラーが付くと Loaded が起き、ページはそこで子のビューを使う）
        var children = new List<AView>();
        foreach (var child in ((IVisualTreeElement)element).GetVisualChildren())
        {
            if (child is Element e && Build(e, context) is AView childView) children.Add(childView);
        }
        if (visual.Handler == null)
        {
            var handler = new HostViewHandler();
            handler.SetMauiContext(context);
            visual.Handler = handler;
        }
        var view = (AView)visual.Handler.PlatformView;
        if (view is AViewGroup group && !SameChildren(group, children))
        {
            group.RemoveAllViews();
            foreach (var c in children)
            {
                (c.Parent as AViewGroup)?.RemoveView(c);
                group.AddView(c);
            }
        }
        return view;
    }

    static bool SameChildren(AViewGroup group, List<AView> children)
    {
        if (group.ChildCount != children.Count) return false;
        for (int i = 0; i < children.Count; i++)
        {
            if (group.GetChildAt(i) != children[i]) return false;
        }
        return true;
    }
}

/// <summary>
/// 一覧（CollectionView など）の行。Android の RecyclerView と同じく、ItemsSource の各項目に ItemTemplate の部品を作り、
/// 行を押すと選択（SelectionMode に従う）する。
/// </summary>
static class HostItems
{
    sealed class Realized
    {
        public List<object> Items = new();
        public List<View> Views = new();
        public object Template;
    }

    static readonly System.Runtime.CompilerServices.ConditionalWeakTable<ItemsView, Realized> table = new();

    /// <summary>一覧の行の部品（項目の順）。</summary>
    public static IReadOnlyList<View> Views(ItemsView items) => table.TryGetValue(items, out var r) ? r.Views : [];

    /// <summary>項目が変わっていれば、行の部品を作り直して一覧の子にする。</summary>
    public static void Realize(ItemsView items, IMauiContext context)
    {
        var realized = table.GetOrCreateValue(items);
        var current = items.ItemsSource?.Cast<object>().ToList() ?? [];
        if (current.SequenceEqual(realized.Items) && realized.Template == items.ItemTemplate) return;

        foreach (var old in realized.Views) items.RemoveLogicalChild(old);
        realized.Items = current;
        realized.Template = items.ItemTemplate;
        realized.Views = new();
        // Every item gets its row built at once and kept, while RecyclerView makes views only for
        // visible rows and reuses them.
        foreach (var item in current)
        {
            var template = items.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, items) : items.ItemTemplate;
            var row = template?.CreateContent() as View ?? new Label { Text = item?.ToString() };
            row.BindingContext = item;
            items.AddLogicalChild(row);
            realized.Views.Add(row);
            HostViews.Build(row, context);
            ((AView)row.Handler.PlatformView).Click += (_, _) => Select(items, item);
        }
    }

    static void Select(ItemsView items, object item)
    {
        if (items is not SelectableItemsView selectable) return;
        switch (selectable.SelectionMode)
        {
            case SelectionMode.Single:
                selectable.SelectedItem = item;
                break;
            case SelectionMode.Multiple:
                if (!selectable.SelectedItems.Remove(item)) selectable.SelectedItems.Add(item);
                break;
        }
    }
}
