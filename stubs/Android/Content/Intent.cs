// Android の android.content.Intent の代役。起動先のクラスと extra を運ぶ。
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.Content
{
    /// <summary>
    /// 画面遷移の依頼と、その extra。
    /// </summary>
    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionProcessText = "android.intent.action.PROCESS_TEXT";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";

        private Bundle extras;

        public Intent() { }

        public Intent(string action) { Action = action; }

        public Intent(Context packageContext, Type type) { ComponentType = type; }

        public Intent(Intent other)
        {
            // A null source gives an empty intent here, whereas Android's copy constructor throws
            // a NullPointerException.
            if (other == null) return;
            Action = other.Action;
            ComponentType = other.ComponentType;
            Flags = other.Flags;
            if (other.extras != null) extras = new Bundle(other.extras);
        }

        /// <summary>起動するアクティビティのクラス</summary>
        public Type ComponentType { get; set; }

        public string Action { get; set; }

        public ActivityFlags Flags { get; set; }

        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }

        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }

        public Intent SetClass(Context context, Type type) { ComponentType = type; return this; }

        public Intent SetAction(string action) { Action = action; return this; }

        public Bundle Extras => extras == null ? null : new Bundle(extras);

        private Bundle Ensure() => extras ??= new Bundle();

        public bool HasExtra(string name) => extras != null && extras.ContainsKey(name);

        public Intent PutExtras(Bundle bundle) { if (bundle != null) Ensure().PutAll(bundle); return this; }

        public Intent PutExtras(Intent src) { if (src?.extras != null) Ensure().PutAll(src.extras); return this; }

        public void RemoveExtra(string name) => extras?.Remove(name);

        public Intent PutExtra(string name, string value) { Ensure().Put(name, value); return this; }
        public Intent PutExtra(string name, int value) { Ensure().Put(name, value); return this; }
        public Intent PutExtra(string name, long value) { Ensure().Put(name, value); return this; }
        public Intent PutExtra(string name, bool value) { Ensure().Put(name, value); return this; }
        public Intent PutExtra(string name, double value) { Ensure().Put(name, value); return this; }
        public Intent PutExtra(string name, float value) { Ensure().Put(name, value); return this; }
        public Intent PutExtra(string name, short value) { Ensure().Put(name, value); return this; }
        public Intent PutExtra(string name, string[] value) { Ensure().Put(name, value); return this; }
        public Intent PutExtra(string name, int[] value) { Ensure().Put(name, value); return this; }
        public Intent PutExtra(string name, Bundle value) { Ensure().Put(name, value); return this; }
        public Intent PutStringArrayListExtra(string name, IList<string> value) { Ensure().PutStringArrayList(name, value); return this; }

        private object Get(string name) => extras?.Get(name);

        public string GetStringExtra(string name) => Get(name) as string;
        public int GetIntExtra(string name, int defaultValue) => Get(name) is int i ? i : defaultValue;
        /// <summary>
        /// An int extra is widened to long here; Android's Bundle returns the default when the
        /// stored value is not a long.
        /// </summary>
        public long GetLongExtra(string name, long defaultValue) => Get(name) switch { long l => l, int i => i, _ => defaultValue };
        public bool GetBooleanExtra(string name, bool defaultValue) => Get(name) is bool b ? b : defaultValue;
        public double GetDoubleExtra(string name, double defaultValue) => Get(name) is double d ? d : defaultValue;
        public float GetFloatExtra(string name, float defaultValue) => Get(name) is float f ? f : defaultValue;
        public short GetShortExtra(string name, short defaultValue) => Get(name) is short s ? s : defaultValue;
        public string[] GetStringArrayExtra(string name) => Get(name) as string[];
        public int[] GetIntArrayExtra(string name) => Get(name) as int[];
        public IList<string> GetStringArrayListExtra(string name) => Get(name) as IList<string>;
        public Bundle GetBundleExtra(string name) => Get(name) as Bundle;
    }

    /// <summary>インテントのフラグ</summary>
    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000,
        ClearTop = 0x04000000,
        ClearTask = 0x00008000,
        SingleTop = 0x20000000,
        NoHistory = 0x40000000,
        NoAnimation = 0x00010000,
        ReorderToFront = 0x00020000,
    }
}
