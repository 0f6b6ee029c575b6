/*
 * Returns the bytes of a font program for embedding. With subset set, it keeps only the glyphs for
 * the ANSI characters added to a CMapInfo built from an OpenType descriptor; otherwise it returns
 * the whole font data.
 */
using PdfSharp.Drawing;

namespace PdfSharp.Fonts.OpenType {
  /// <summary>
  /// Extグループから使うエントリーポイント
  /// Extグループのコードと、コアのコードの境界は曖昧だが、
  /// 今回の部分はコアコードからExtにはぜったい手を出すべきではないので
  /// ここに纏めた。
  /// 将来的にはExtの依存性を無くすべき。
  /// </summary>
  public static class ExternalHelper {

    public static byte[]
    Font2Array(XFont font, XPdfFontOptions options, bool subset) {
      byte[] data = null;
      if (subset) {
        OpenTypeDescriptor desc = new OpenTypeDescriptor(font, options);
        FontData fontData = desc.fontData;
        CMapInfo cmapInfo = new CMapInfo(desc);
        cmapInfo.AddAnsiChars();
        fontData = fontData.CreateFontSubSet(cmapInfo.GlyphIndices, false);
        data = fontData.Data;
      }
      else {
        FontData fontData = new FontData(font, options);
        data = fontData.Data;
      }
      return data;
    }
  }//class
}//namespace
