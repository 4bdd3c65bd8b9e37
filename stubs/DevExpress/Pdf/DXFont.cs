// Stand-in for DevExpress.Drawing.DXFont, DXFontStyle, DXFontRepository and DXFontData: fonts are
// registered from TTF bytes and handed to PDFsharp through its font resolver.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace DevExpress.Drawing
{
    [Flags]
    public enum DXFontStyle
    {
        Regular = 0,
        Bold = 1
    }

    public class DXFont
    {
        public DXFont(string familyName, float size) : this(familyName, size, DXFontStyle.Regular)
        {
        }

        /// <summary>
        /// The size is in points; the font is kept in the 1/96-inch units that callers draw in.
        /// </summary>
        public DXFont(string familyName, float size, DXFontStyle style)
        {
            _ = DXFontRepository.Instance; // sets the font resolver before PDFsharp looks for a font
            Font = new XFont(familyName, size * 96.0 / 72.0, style.HasFlag(DXFontStyle.Bold) ? XFontStyleEx.Bold : XFontStyleEx.Regular);
        }

        internal XFont Font { get; }
    }

    public class DXFontData
    {
        internal DXFontData(string name, byte[] data)
        {
            Name = name;
            Data = data;
        }

        public string Name { get; }

        internal byte[] Data { get; }
    }

    /// <summary>
    /// Fonts added here are the ones PDFsharp uses. A family that was not added falls back to the
    /// first added font, or, if none was added, to a font of this machine.
    /// </summary>
    public class DXFontRepository
    {
        private static readonly string[] machineFonts =
        {
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arial.ttf"),
            "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf"
        };

        private readonly List<DXFontData> fonts = new List<DXFontData>();

        private DXFontRepository()
        {
            GlobalFontSettings.FontResolver = new Resolver();
        }

        public static DXFontRepository Instance { get; } = new DXFontRepository();

        public void AddFont(byte[] data)
        {
            string name = XFontSource.GetOrCreateFrom(data).FontName;
            lock (fonts)
            {
                if (!fonts.Any(f => f.Name == name))
                    fonts.Add(new DXFontData(name, data));
            }
        }

        public IList<DXFontData> GetFonts()
        {
            lock (fonts)
                return fonts.ToList();
        }

        private sealed class Resolver : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                return new FontResolverInfo(familyName, isBold, isItalic);
            }

            public byte[] GetFont(string faceName)
            {
                IList<DXFontData> list = Instance.GetFonts();
                DXFontData font = list.FirstOrDefault(f => string.Equals(f.Name, faceName, StringComparison.OrdinalIgnoreCase)) ?? list.FirstOrDefault();
                return font != null ? font.Data : File.ReadAllBytes(machineFonts.First(File.Exists));
            }
        }
    }
}
