using System;
using System.Collections;
using System.Data;
using System.IO;
using QuaneRen.MP2003.DBManager.SyncProfile;
using Xunit;

namespace QuaneRen.Tests.DBManager
{
    public class ActionProfileTests
    {
        [Fact]
        public void SavedProfileLoadsBackAndIsListedByFileName()
        {
            string dir = Path.Combine(Path.GetTempPath(), "profiles_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                Hashtable param = new Hashtable();
                param["PROFILENAME"] = "night";
                DataTable actions = new DataTable();
                foreach (string c in new[] { "ACTIONID", "ACTIONNAME", "ISACTIVE", "UPDATENUM", "DELFLAG" }) actions.Columns.Add(c);
                actions.Rows.Add(3, "prices", 1, 7, 0);
                DataTable fields = new DataTable();
                foreach (string c in new[] { "ACTIONID", "DIRNAME", "FIELDNAME", "DELFLAG", "UPDATENUM" }) fields.Columns.Add(c);
                fields.Rows.Add(3, "PACKPRC", "PACKPRICE", 0, 7);
                File.WriteAllText(Path.Combine(dir, "broken.xml"), "<not closed");

                ActionProfile.Save(Path.Combine(dir, "night.xml"), param, actions, fields);

                Hashtable p; DataTable a, f;
                ActionProfile.Load(Path.Combine(dir, "night.xml"), out p, out a, out f);
                Assert.Equal("night", p["PROFILENAME"]);
                Assert.Equal(new object[] { 3, "prices", (short)1, 7, (short)0 }, a.Rows[0].ItemArray);
                Assert.Equal("PACKPRICE", f.Rows[0]["FIELDNAME"]);
                Hashtable list = ActionProfile.ProfileList(dir);
                Assert.Equal(new[] { "night.xml" }, new ArrayList(list.Keys).ToArray());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
