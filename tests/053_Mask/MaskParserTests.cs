using System;
using System.Data;
using System.IO;
using QuaneRen.MP2003.DBManager.Updater;
using QuaneRen.MP2003.Mask;
using Xunit;

namespace QuaneRen.Tests.Mask
{
    public class MaskParserTests
    {
        private const int Int = (int)MaskParser.FieldTypes.FieldInteger;
        private const int Str = (int)MaskParser.FieldTypes.FieldString;
        private const int Flt = (int)MaskParser.FieldTypes.FieldFloat;

        private readonly MaskParser parser = new MaskParser();
        private readonly MaskDataset mask;

        /// <summary>Front directory ART (ARTID, NAME, PRICE) exchanged with back directory GOODS.</summary>
        public MaskParserTests()
        {
            mask = parser.Mask;
            MaskDataset.FrontDirsRow art = mask.FrontDirs.NewFrontDirsRow();
            art.FrontDirName = "ART";
            art.BackDirName = "GOODS";
            art.Sales = false;
            art.Fixed = false;
            mask.FrontDirs.AddFrontDirsRow(art);
            parser.AddBackDir("GOODS", true);
            parser.SetBackSourceDir("GOODS", "ART");
        }

        private MaskDataset.FrontFieldsRow Front(string name, int type)
        {
            MaskDataset.FrontFieldsRow f = mask.FrontFields.NewFrontFieldsRow();
            f.FrontDirName = "ART";
            f.FieldName = name;
            f.FieldType = type;
            f.Nullable = true;
            f.PrimaryKey = name == "ARTID";
            f.Unique = false;
            mask.FrontFields.AddFrontFieldsRow(f);
            return f;
        }

        private MaskDataset.BackFieldsRow Back(string name, int type, MaskDataset.FrontFieldsRow from)
        {
            MaskDataset.BackFieldsRow b = parser.NewBackField("GOODS");
            b.FieldName = name;
            b.FieldType = type;
            if (from != null) b.FrontFieldId = from.FrontFieldId;
            parser.AddBackField(b);
            if (from != null) from.BackFieldId = b.BackFieldId;
            return b;
        }

        [Fact]
        public void WriteMapsFieldsWidensIntegersAndFillsDefaults()
        {
            MaskDataset.FrontFieldsRow id = Front("ARTID", Int), name = Front("NAME", Str), price = Front("PRICE", Int);
            Back("CODE", Int, id);
            Back("TITLE", Str, name);
            Back("COST", Flt, price);
            MaskDataset.BackFieldsRow store = Back("STORE", Int, null);
            store.UseDefault = true;
            store.Default = "7";

            DataTable front = parser.CreateEmptyDirForRead("ART");
            front.Rows.Add(12, "tea", 30);
            DataRow back = parser.ParseTableForWrite(front, "GOODS").Rows[0];

            Assert.Equal(new object[] { 12, "tea", 30m, 7 }, back.ItemArray);
            // the check wants equal types on both sides, so the widened PRICE is reported
            Assert.Contains("Check Item # ART: The Iten Name PRICE. A MASK inconsistency", parser.CheckMask());
        }

        [Fact]
        public void WriteRefusesAStringFedFromAnInteger()
        {
            Back("TITLE", Str, Front("ARTID", Int));
            DataTable front = parser.CreateEmptyDirForRead("ART");
            front.Rows.Add(12);

            Assert.Throws<MaskException>(() => parser.ParseTableForWrite(front, "GOODS"));
            Assert.Contains("Check Item # GOODS: The Iten Name TITLE. A MASK inconsistency", parser.CheckMask());
        }

        [Fact]
        public void ReadConvertsBackValuesToTheFrontTypes()
        {
            Front("ARTID", Int);
            Front("NAME", Str);
            DataTable back = new DataTable("GOODS");
            back.Columns.Add("ARTID", typeof(decimal));
            back.Columns.Add("NAME", typeof(string));
            back.Columns.Add("DELFLAG", typeof(int));
            back.Rows.Add(5m, "milk", 0);

            DataTable front = parser.ParseTableForRead(back, "ART");
            Assert.Equal(5, front.Rows[0]["ARTID"]);
            Assert.Equal("milk", front.Rows[0]["NAME"]);

            back.Columns.Remove("NAME");
            back.Columns.Add("NAME", typeof(int));
            back.Rows[0]["NAME"] = 1;
            Assert.Throws<MaskException>(() => parser.ParseTableForRead(back, "ART"));
        }

        [Fact]
        public void CheckingAnOlderMaskFileForEqualityLeavesTheFileAsItWas()
        {
            Front("ARTID", Int);
            string path = Path.GetTempFileName();
            try
            {
                mask.WriteXml(path);
                Front("NAME", Str);
                byte[] before = File.ReadAllBytes(path);

                Assert.False(MaskParser.IsMaskEquals(mask, path));
                Assert.Equal(before, File.ReadAllBytes(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void MaskKeptInTheScriptFileComesBackEqualAndUpdatesAnOlderMask()
        {
            Front("ARTID", Int);
            Front("NAME", Str);
            string path = Path.GetTempFileName();
            try
            {
                ScriptFile.CreateFile(path);
                ScriptFile file = new ScriptFile(path, false);
                file.SetMask(mask);
                file.Close();
                MaskDataset stored = new ScriptFile(path, true).GetMask();

                Assert.True(MaskParser.IsMaskEquals(mask, stored));
                foreach (MaskDataset.FrontFieldsRow f in stored.FrontDirs.FindByFrontDirName("ART").GetFrontFieldsRows())
                    if (f.FieldName == "NAME") f.Delete();
                string[] changes = MaskParser.UpdateMask(mask, stored);
                Assert.Single(changes);
                Assert.Contains("NAME", changes[0]);
                Assert.Equal(2, stored.FrontDirs.FindByFrontDirName("ART").GetFrontFieldsRows().Length);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
