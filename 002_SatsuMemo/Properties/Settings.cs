/*
 * Per-user settings. Each property reads and writes the base indexer under its own name, so the
 * string key must equal the property name. A value not yet stored comes from the
 * DefaultSettingValue string, converted by the type's TypeConverter with invariant culture, so
 * "90" or "3" parse the same in any locale. dlgOption also reads and writes the color settings by
 * name through the same indexer, and Save reassigns every value before handing over to the base
 * save.
 */
using System;
using System.Configuration;
using System.Drawing;

namespace SatsuMemo.Properties
{
    /// <summary>
    /// ユーザーごとの設定。ツールバーの位置は "<ツールバー名>Parent" と "<ツールバー名>Location" の組で、
    /// 名前で読み書きする。
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the one shared instance so that access to its values is locked, and
        /// Default hands out this same object every time.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Mono は一度も代入していない文字列の設定を空の値で保存し、次の起動で既定値を失う。
        /// Windows と同じく今の値が残るよう、保存の前にすべての値を代入し直す。
        /// </summary>
        public override void Save()
        {
            foreach (SettingsProperty property in Properties)
            {
                // Reading through the indexer yields the stored value or the default, and
                // assigning it back records it as a value set in this run. Properties includes
                // every setting declared in this class.
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }

        /// <summary>
        /// Colors written as "r, g, b" are parsed by ColorConverter into opaque colors, while names
        /// such as DimGray or Red become named colors.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("64, 64, 64")]
        public Color ToolBarColor
        {
            get { return (Color)this["ToolBarColor"]; }
            set { this["ToolBarColor"] = value; }
        }

        /// <summary>
        /// The default of 44, 44, 44 is the same gray as ClientColor1.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("44, 44, 44")]
        public Color ToolBarBackColor
        {
            get { return (Color)this["ToolBarBackColor"]; }
            set { this["ToolBarBackColor"] = value; }
        }

        /// <summary>
        /// The four border and client colors and the two angles have the same defaults as the
        /// fields of frmBase, so a form looks the same before and after these settings are applied
        /// to it.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("DimGray")]
        public Color BorderColor1
        {
            get { return (Color)this["BorderColor1"]; }
            set { this["BorderColor1"] = value; }
        }

        /// <summary>
        /// Black paired with DimGray in BorderColor1 gives a frame that darkens toward the bottom
        /// at the default angle of 90.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Black")]
        public Color BorderColor2
        {
            get { return (Color)this["BorderColor2"]; }
            set { this["BorderColor2"] = value; }
        }

        /// <summary>
        /// Gradient angle in degrees, measured clockwise from the x axis by LinearGradientBrush: 90
        /// runs color 1 at the top to color 2 at the bottom.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("90")]
        public float BorderAngle
        {
            get { return (float)this["BorderAngle"]; }
            set { this["BorderAngle"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("44, 44, 44")]
        public Color ClientColor1
        {
            get { return (Color)this["ClientColor1"]; }
            set { this["ClientColor1"] = value; }
        }

        /// <summary>
        /// At 88, 88, 88, each channel is twice ClientColor1's value, so at angle 90 the client
        /// area lightens toward the bottom.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("88, 88, 88")]
        public Color ClientColor2
        {
            get { return (Color)this["ClientColor2"]; }
            set { this["ClientColor2"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("90")]
        public float ClientAngle
        {
            get { return (float)this["ClientAngle"]; }
            set { this["ClientAngle"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool Saved
        {
            get { return (bool)this["Saved"]; }
            set { this["Saved"] = value; }
        }

        /// <summary>
        /// "0, 0" and "960, 640" are parsed by PointConverter and SizeConverter as x, y and as
        /// width, height.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0, 0")]
        public Point MainLocation
        {
            get { return (Point)this["MainLocation"]; }
            set { this["MainLocation"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("960, 640")]
        public Size MainClientSize
        {
            get { return (Size)this["MainClientSize"]; }
            set { this["MainClientSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int ViewIconSize
        {
            get { return (int)this["ViewIconSize"]; }
            set { this["ViewIconSize"] = value; }
        }

        /// <summary>
        /// The sort key is kept as text and its direction separately in ListSortAscending; by
        /// default the key is Date and the order is descending.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Date")]
        public string ListSortKey
        {
            get { return (string)this["ListSortKey"]; }
            set { this["ListSortKey"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ListSortAscending
        {
            get { return (bool)this["ListSortAscending"]; }
            set { this["ListSortAscending"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastFocused
        {
            get { return (string)this["LastFocused"]; }
            set { this["LastFocused"] = value; }
        }

        /// <summary>
        /// The whole search history is held in one string, empty by default.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SearchHistory
        {
            get { return (string)this["SearchHistory"]; }
            set { this["SearchHistory"] = value; }
        }

        /// <summary>
        /// List column settings pair an index with a width. The default indexes run 0 to 8 in
        /// declaration order with no repeats, so each column starts in a position of its own.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int ListTitleIndex
        {
            get { return (int)this["ListTitleIndex"]; }
            set { this["ListTitleIndex"] = value; }
        }

        /// <summary>
        /// The default widths of the nine columns add up to 200 + 120 + 150 + 140 + 60 + 60 + 150 +
        /// 150 + 140 = 1170 pixels.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("200")]
        public int ListTitleWidth
        {
            get { return (int)this["ListTitleWidth"]; }
            set { this["ListTitleWidth"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int ListAppIndex
        {
            get { return (int)this["ListAppIndex"]; }
            set { this["ListAppIndex"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("120")]
        public int ListAppWidth
        {
            get { return (int)this["ListAppWidth"]; }
            set { this["ListAppWidth"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("2")]
        public int ListMemoIndex
        {
            get { return (int)this["ListMemoIndex"]; }
            set { this["ListMemoIndex"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("150")]
        public int ListMemoWidth
        {
            get { return (int)this["ListMemoWidth"]; }
            set { this["ListMemoWidth"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("3")]
        public int ListDateIndex
        {
            get { return (int)this["ListDateIndex"]; }
            set { this["ListDateIndex"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("140")]
        public int ListDateWidth
        {
            get { return (int)this["ListDateWidth"]; }
            set { this["ListDateWidth"] = value; }
        }

        /// <summary>
        /// From this column on, the width setting's name ends in Size rather than Width (for
        /// example ListWidthSize and ListURLSize), so code that builds these names must use that
        /// suffix.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("4")]
        public int ListWidthIndex
        {
            get { return (int)this["ListWidthIndex"]; }
            set { this["ListWidthIndex"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("60")]
        public int ListWidthSize
        {
            get { return (int)this["ListWidthSize"]; }
            set { this["ListWidthSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("5")]
        public int ListHeightIndex
        {
            get { return (int)this["ListHeightIndex"]; }
            set { this["ListHeightIndex"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("60")]
        public int ListHeightSize
        {
            get { return (int)this["ListHeightSize"]; }
            set { this["ListHeightSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("6")]
        public int ListTextCaptureIndex
        {
            get { return (int)this["ListTextCaptureIndex"]; }
            set { this["ListTextCaptureIndex"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("150")]
        public int ListTextCaptureSize
        {
            get { return (int)this["ListTextCaptureSize"]; }
            set { this["ListTextCaptureSize"] = value; }
        }

        /// <summary>
        /// URL and Modified are the last two columns, at indexes 7 and 8, with default widths of
        /// 150 and 140.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("7")]
        public int ListURLIndex
        {
            get { return (int)this["ListURLIndex"]; }
            set { this["ListURLIndex"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("150")]
        public int ListURLSize
        {
            get { return (int)this["ListURLSize"]; }
            set { this["ListURLSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("8")]
        public int ListModifiedIndex
        {
            get { return (int)this["ListModifiedIndex"]; }
            set { this["ListModifiedIndex"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("140")]
        public int ListModifiedSize
        {
            get { return (int)this["ListModifiedSize"]; }
            set { this["ListModifiedSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool AutoZoom
        {
            get { return (bool)this["AutoZoom"]; }
            set { this["AutoZoom"] = value; }
        }

        /// <summary>
        /// ZoomRatio is a float parsed from "1" with invariant culture, and it is stored
        /// independently of the AutoZoom flag.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public float ZoomRatio
        {
            get { return (float)this["ZoomRatio"]; }
            set { this["ZoomRatio"] = value; }
        }

        /// <summary>
        /// LastFont is the only setting here with no DefaultSettingValue string.
        /// </summary>
        [UserScopedSetting]
        public Font LastFont
        {
            get { return (Font)this["LastFont"]; }
            set { this["LastFont"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Red")]
        public Color LastColor
        {
            get { return (Color)this["LastColor"]; }
            set { this["LastColor"] = value; }
        }

        /// <summary>
        /// Transparent parses to the named color with alpha 0.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Transparent")]
        public Color LastBackColor
        {
            get { return (Color)this["LastBackColor"]; }
            set { this["LastBackColor"] = value; }
        }

        /// <summary>
        /// LastLineWidth is a float, so a stored value may carry a fraction; the default is "3".
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("3")]
        public float LastLineWidth
        {
            get { return (float)this["LastLineWidth"]; }
            set { this["LastLineWidth"] = value; }
        }

        /// <summary>
        /// The capture mode is saved as text rather than as a number.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Desktop")]
        public string LastCaptureMode
        {
            get { return (string)this["LastCaptureMode"]; }
            set { this["LastCaptureMode"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int SaveFileType
        {
            get { return (int)this["SaveFileType"]; }
            set { this["SaveFileType"] = value; }
        }

        /// <summary>
        /// DateTimeConverter parses the default string as an invariant date with no time part.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("2000-01-01")]
        public DateTime LastUpdateCheck
        {
            get { return (DateTime)this["LastUpdateCheck"]; }
            set { this["LastUpdateCheck"] = value; }
        }

        /// <summary>
        /// The doubled backslashes are C# string escapes, so the default path holds single
        /// backslashes.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("C:\\Program Files\\Evernote\\Evernote\\ENScript.exe")]
        public string ENScriptPath
        {
            get { return (string)this["ENScriptPath"]; }
            set { this["ENScriptPath"] = value; }
        }

        /// <summary>
        /// UploadURL and UpdateURL, like ENScriptPath, are edited as free text in dlgOption, which
        /// writes back whatever is typed, including an empty string.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("http://api.twitpic.com/1/upload.xml")]
        public string UploadURL
        {
            get { return (string)this["UploadURL"]; }
            set { this["UploadURL"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("http://support.example/memo/version.txt")]
        public string UpdateURL
        {
            get { return (string)this["UpdateURL"]; }
            set { this["UpdateURL"] = value; }
        }

        /// <summary>
        /// Toolbar placement comes in pairs named tool&lt;name&gt;Parent and
        /// tool&lt;name&gt;Location, and every Parent defaults to Top.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Top")]
        public string toolMenuParent
        {
            get { return (string)this["toolMenuParent"]; }
            set { this["toolMenuParent"] = value; }
        }

        /// <summary>
        /// Default rows: the menu toolbar at y = 0; Capture, SendToApp, Output and Shape at y = 26;
        /// Style and Search at y = 57.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("3, 0")]
        public Point toolMenuLocation
        {
            get { return (Point)this["toolMenuLocation"]; }
            set { this["toolMenuLocation"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Top")]
        public string toolCaptureParent
        {
            get { return (string)this["toolCaptureParent"]; }
            set { this["toolCaptureParent"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("3, 26")]
        public Point toolCaptureLocation
        {
            get { return (Point)this["toolCaptureLocation"]; }
            set { this["toolCaptureLocation"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Top")]
        public string toolSendToAppParent
        {
            get { return (string)this["toolSendToAppParent"]; }
            set { this["toolSendToAppParent"] = value; }
        }

        /// <summary>
        /// Capture, SendToApp and Output default to x = 3, 105 and 207, each 102 pixels to the
        /// right of the one before.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("105, 26")]
        public Point toolSendToAppLocation
        {
            get { return (Point)this["toolSendToAppLocation"]; }
            set { this["toolSendToAppLocation"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Top")]
        public string toolOutputParent
        {
            get { return (string)this["toolOutputParent"]; }
            set { this["toolOutputParent"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("207, 26")]
        public Point toolOutputLocation
        {
            get { return (Point)this["toolOutputLocation"]; }
            set { this["toolOutputLocation"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Top")]
        public string toolShapeParent
        {
            get { return (string)this["toolShapeParent"]; }
            set { this["toolShapeParent"] = value; }
        }

        /// <summary>
        /// Shape starts at x = 362, which is 155 past Output; on the next row, Search sits at x =
        /// 418 and Style at x = 3.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("362, 26")]
        public Point toolShapeLocation
        {
            get { return (Point)this["toolShapeLocation"]; }
            set { this["toolShapeLocation"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Top")]
        public string toolStyleParent
        {
            get { return (string)this["toolStyleParent"]; }
            set { this["toolStyleParent"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("3, 57")]
        public Point toolStyleLocation
        {
            get { return (Point)this["toolStyleLocation"]; }
            set { this["toolStyleLocation"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Top")]
        public string toolSearchParent
        {
            get { return (string)this["toolSearchParent"]; }
            set { this["toolSearchParent"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("418, 57")]
        public Point toolSearchLocation
        {
            get { return (Point)this["toolSearchLocation"]; }
            set { this["toolSearchLocation"] = value; }
        }
    }
}
