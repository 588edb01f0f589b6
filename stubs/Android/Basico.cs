// Stand-in for the Android host (not the real Android API): small namespaces the app uses:
// Android (Manifest, Resource), Android.Runtime, Android.OS, Android.Util, Android.Net,
// Android.Text, Android.Text.Method and Android.Provider.
using System;

namespace Android
{
    public sealed class Manifest
    {
        public sealed class Permission
        {
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string Bluetooth = "android.permission.BLUETOOTH";
            public const string BluetoothAdmin = "android.permission.BLUETOOTH_ADMIN";
            public const string Internet = "android.permission.INTERNET";
        }
    }

    /// <summary>The platform's own resources (the layouts an ArrayAdapter is given).</summary>
    public sealed class Resource
    {
        public sealed class Layout
        {
            public const int SimpleListItem1 = 17367043;
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>Called by the app's generated Resource classes; ids need no update here.</summary>
        public static void UpdateIdValues() { }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        public Bundle() { }
    }

    public enum BuildVersionCodes
    {
        Lollipop = 21,
        LollipopMr1 = 22,
        M = 23,
        N = 24,
        NMr1 = 25,
        O = 26,
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>The device's API level: above LollipopMr1, so runtime permissions apply.</summary>
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.O;
        }
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 1920;
        public float Density { get; set; } = 3f;
        public float ScaledDensity { get; set; } = 3f;
    }

    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3 }
}

namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object
    {
        public static Uri Parse(string uriString) { return new UriTexto(uriString); }

        public abstract string Path { get; }

        sealed class UriTexto : Uri
        {
            readonly string texto;

            public UriTexto(string texto) { this.texto = texto; }

            public override string Path
            {
                get
                {
                    System.Uri u;
                    if (texto != null && texto.Contains("://") && System.Uri.TryCreate(texto, UriKind.Absolute, out u))
                        return u.LocalPath;
                    return texto;
                }
            }

            public override string ToString() { return texto; }
        }
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 0x1,
        ClassNumber = 0x2,
        ClassPhone = 0x3,
        NumberVariationPassword = 0x10,
        TextVariationPassword = 0x80,
        NumberFlagDecimal = 0x2000,
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string text, int start, int beforeCount, int afterCount)
        {
            Text = text;
            Start = start;
            BeforeCount = beforeCount;
            AfterCount = afterCount;
        }

        public string Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }
}

namespace Android.Text.Method
{
    /// <summary>Placeholder: the namespace is imported by the app, nothing in it is used.</summary>
    public static class NamespacePlaceholder { }
}

namespace Android.Provider
{
    /// <summary>Placeholder: the namespace is imported by the app, nothing in it is used.</summary>
    public static class NamespacePlaceholder { }
}
