// Stand-in for the web dialog framework's themes: values computed plainly (string sizes from the
// text, a small table of colours, skins and integers).
using System.Collections.Generic;

namespace com.quavanex.catjdialog.theme
{
    public interface CATIFont { CATSize getStringDimension(string iString); }
    public interface CATIColor { string getName(); }

    public class CATSkin
    {
        private readonly CATRect _margins;
        private readonly CATSize _preferred;
        internal CATSkin(CATRect iMargins, CATSize iPreferred) { _margins = iMargins; _preferred = iPreferred; }
        public CATRect getMargins() { return new CATRect(_margins.x, _margins.y, _margins.w, _margins.h); }
        public CATSize getPreferredSize() { return new CATSize(_preferred); }
    }

    public class CATTheme
    {
        private class Font : CATIFont
        {
            internal int _charWidth, _height;
            /// <summary>Each character counts the same width; the height is one line.</summary>
            public CATSize getStringDimension(string iString) { return new CATSize(_charWidth * (iString ?? "").Length, _height); }
        }

        private class Color : CATIColor
        {
            internal string _name;
            public string getName() { return _name; }
        }

        private static readonly Dictionary<string, string> _colors = new Dictionary<string, string>
        {
            { "Portal.WorkArea.Sep", "#8CA6C8" }, { "Portal.Vertical.Sep", "#8CA6C8" }, { "Portal.Starters.Sep", "#C6D3E3" },
        };

        private static readonly Dictionary<string, int> _integers = new Dictionary<string, int>
        {
            { "InnerSpacing", 2 }, { "Heading1.Margin-top", 8 }, { "Heading1.Margin-bottom", 8 },
            { "Heading2.Margin-top", 6 }, { "Heading2.Margin-bottom", 6 }, { "Heading3.Margin-top", 4 }, { "Heading3.Margin-bottom", 4 },
        };

        public static string getThemeName(CATDialog iDialog) { return getThemeName(iDialog.getSession()); }

        /// <summary>The session property "CATTheme", else "Default".</summary>
        public static string getThemeName(com.quavanex.catjsystem.CATSession iSession)
        {
            return (iSession == null ? null : (string)iSession.getProperty("CATTheme")) ?? "Default";
        }

        /// <summary>"Font" is 7 by 14 a character; a heading font "HeadingN.Font" is 9 by 18.</summary>
        public CATIFont getFont(string iName)
        {
            return iName.StartsWith("Heading") ? new Font { _charWidth = 9, _height = 18 } : new Font { _charWidth = 7, _height = 14 };
        }

        public int getInteger(string iName) { int v; return _integers.TryGetValue(iName, out v) ? v : 0; }

        public CATSkin getSkin(string iName)
        {
            return iName == "Portal.TitleBar.Background" ? new CATSkin(new CATRect(4, 0, 4, 0), new CATSize(0, 22)) : new CATSkin(new CATRect(0, 0, 0, 0), new CATSize(0, 0));
        }

        public CATIColor getColor(string iName) { string c; return new Color { _name = _colors.TryGetValue(iName, out c) ? c : "#C0C0C0" }; }
    }
}
