/*
 * Holds four cursors loaded from resources embedded in the executing assembly.
 */
#region Using Directives

using System.IO;
using System.Reflection;
using System.Windows.Forms;

#endregion

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
    class AdtCursors
    {
        public AdtCursors()
        { }

        public Cursor   AllowBlack      { get; set; }
        public Cursor   AllowWhite      { get; set; }
        public Cursor   SizeAllBlack    { get; set; }
        public Cursor   SizeAllWhite    { get; set; }

        /// <summary>
        /// Must run before the properties are read; until then each one is null.
        /// </summary>
        public void CreateFromResource()
        {
            AllowBlack  = LoadResource("cursorB.cur");
            AllowWhite  = LoadResource("cursorW.cur");
            SizeAllBlack = LoadResource("sizeAllB.cur");
            SizeAllWhite = LoadResource("sizeAllW.cur");
        }
        public Cursor LoadResource(string rname)
        {
            // Resource name is the namespace prefix plus rname; the stream is disposed right after
            // the Cursor constructor returns.
            using(Stream stream = Assembly.GetExecutingAssembly().
                GetManifestResourceStream("WelmeRex.Beldavia.BeldaviaDrawTool."+rname))
                    return new Cursor(stream);
        }
    }
}
