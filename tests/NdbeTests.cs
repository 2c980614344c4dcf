/*
 * Shared helpers that make fresh temporary folders and solid-colour JPEG files, plus tests of the
 * ndbe program run in-process through reflection. MakeNdw writes a one-item project that
 * ImageToXmlPacker.PackNDW packs into an .ndb file. The first test checks that ndbe extracts the
 * image and a project file that refers to it by its new name; the second checks that a missing
 * input only prints a message and creates no output folder.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using Xunit;

namespace calvato.Tests
{
    public class NdbeTests
    {
        internal static string NewDir()
        {
            // The "N" format gives 32 hex digits with no dashes, so each call names a new folder;
            // nothing here deletes these folders.
            string dir = Path.Combine(Path.GetTempPath(), "calvato-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Creates a w by h bitmap filled with c and always saves it as JPEG, whatever extension
        /// the name has.
        /// </summary>
        internal static string MakeImage(string dir, string name, int w, int h, Color c)
        {
            string path = Path.Combine(dir, name);
            using (var bmp = new Bitmap(w, h))
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(c);
                bmp.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            return path;
        }

        /// <summary>
        /// All columns hold strings; the single DesignItem row points at the image with rotation 0,
        /// a visible rectangle of 40 by 20 from the origin, and 10 and 5 in the millimetre columns.
        /// </summary>
        static string MakeNdw(string dir, string image)
        {
            var ds = new DataSet("Project");
            var t = ds.Tables.Add("DesignItem");
            foreach (var c in new[] { "FileName", "Rotation", "VisibleRectOnImageX", "VisibleRectOnImageY",
                "VisibleRectOnImageWidth", "VisibleRectOnImageHeight", "WidthInMM", "HeightInMM" })
                t.Columns.Add(c);
            t.Rows.Add(image, "0", "0", "0", "40", "20", "10", "5");
            string ndw = Path.Combine(dir, "project.ndw");
            ds.WriteXml(ndw);
            return ndw;
        }

        static void RunNdbe(params string[] args)
        {
            // The true argument makes GetType throw when the ndbe assembly or its Program type
            // cannot be loaded.
            Type program = Type.GetType("ndbe.Program, ndbe", true);
            program.GetMethod("Main", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .Invoke(null, new object[] { args });
        }

        [Fact]
        public void PackedProjectIsExtractedByNdbe()
        {
            string dir = NewDir();
            string image = MakeImage(dir, "photo.jpg", 40, 20, Color.Red);
            // PackNDW returns the path of the packed file, and that path is what ndbe is given.
            string packed = ImageTools.ImageToXmlPacker.PackNDW(MakeNdw(dir, image), Path.Combine(dir, "project.ndb"));
            string outDir = Path.Combine(dir, "out");

            RunNdbe(packed, outDir);

            string extracted = Path.Combine(outDir, "FileName0.jpg");
            Assert.True(File.Exists(extracted));
            using (var img = Image.FromFile(extracted))
                Assert.Equal(new Size(118, 59), img.Size);
            var ds = new DataSet();
            ds.ReadXml(Path.Combine(outDir, "project.ndwx"));
            Assert.Equal("FileName0.jpg", ds.Tables["DesignItem"].Rows[0]["FileName"]);
            // The rewritten project names the extracted file in FileName and no longer has a
            // BinaryImage column.
            Assert.False(ds.Tables["DesignItem"].Columns.Contains("BinaryImage"));
        }

        [Fact]
        public void MissingInputFileIsReported()
        {
            string dir = NewDir();
            var output = new StringWriter();
            // Console output is captured to read ndbe's message; the finally block restores the
            // old writer even when Main throws.
            var old = Console.Out;
            Console.SetOut(output);
            try
            {
                RunNdbe(Path.Combine(dir, "missing.ndb"), Path.Combine(dir, "out"));
            }
            finally { Console.SetOut(old); }
            Assert.Contains("wurde nicht gefunden", output.ToString());
            // A missing input must not create the output folder.
            Assert.False(Directory.Exists(Path.Combine(dir, "out")));
        }
    }
}
