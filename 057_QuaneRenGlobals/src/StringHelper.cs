/*
 * Stateless string helpers. StringToArmSCII8 turns each character into one byte through a lookup
 * table, which the static constructor fills before first use; characters missing from the table
 * fall back to ASCII. The remaining methods split delimited text and check digit strings, hex MAC
 * groups and dot-separated decimal addresses.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace QuaneRen.Globals
{
   /// <summary>
   /// Contains methods for string manipulations
   /// </summary>
   public class StringHelper
   {
      /// <summary>
      /// Output always has one byte per input character. A character absent from the table goes
      /// through Encoding.ASCII, so 'A' gives 65, and any non-ASCII character missing from the
      /// table becomes '?' (63). Null input throws.
      /// </summary>
      public static byte[] StringToArmSCII8(string data)
      {
         byte[] converted = new byte[data.Length];
         for (int i = 0; i < data.Length; i++)
         {
            // num is declared int because the table keys are boxed ints. A boxed short never
            // equals a boxed int, so a lookup with a short key would always miss.
            int num = Convert.ToInt16(data[i]);
            if (armSCII8CodePage.ContainsKey(num))
               converted[i] = Convert.ToByte(armSCII8CodePage[num]);
            else
               converted[i] = System.Text.Encoding.ASCII.GetBytes(new char[1] { data[i] })[0];
         }
         return converted;
      }

      /// <summary>
      /// Keys are character codes and values are byte values, both stored as boxed int. It is only
      /// read after the static constructor runs.
      /// </summary>
      private static Hashtable armSCII8CodePage = new Hashtable();

      //static constructor.
      static StringHelper()
      {
         // Each key may be added only once, since Hashtable.Add throws on a duplicate. An
         // exception here becomes a TypeInitializationException on every later use of the class.
         armSCII8CodePage.Add(160, 160);
         armSCII8CodePage.Add(1415, 162);
         armSCII8CodePage.Add(1417, 163);
         armSCII8CodePage.Add(41, 164);
         armSCII8CodePage.Add(40, 165);
         armSCII8CodePage.Add(187, 166);
         armSCII8CodePage.Add(171, 167);
         armSCII8CodePage.Add(8243, 34);
         armSCII8CodePage.Add(8213, 168);
         armSCII8CodePage.Add(183, 169);
         armSCII8CodePage.Add(1373, 170);
         armSCII8CodePage.Add(44, 171);
         armSCII8CodePage.Add(8208, 172);
         armSCII8CodePage.Add(1418, 173);
         armSCII8CodePage.Add(8230, 174);
         armSCII8CodePage.Add(1370, 254);
         armSCII8CodePage.Add(1372, 175);
         armSCII8CodePage.Add(1371, 176);
         armSCII8CodePage.Add(1374, 177);
         armSCII8CodePage.Add(1329, 178);
         armSCII8CodePage.Add(1330, 180);
         armSCII8CodePage.Add(1331, 182);
         armSCII8CodePage.Add(1332, 184);
         armSCII8CodePage.Add(1333, 186);
         armSCII8CodePage.Add(1334, 188);
         armSCII8CodePage.Add(1335, 190);
         armSCII8CodePage.Add(1336, 192);
         armSCII8CodePage.Add(1337, 194);
         armSCII8CodePage.Add(1338, 196);
         armSCII8CodePage.Add(1339, 198);
         armSCII8CodePage.Add(1340, 200);
         armSCII8CodePage.Add(1341, 202);
         armSCII8CodePage.Add(1342, 204);
         armSCII8CodePage.Add(1343, 206);
         armSCII8CodePage.Add(1344, 208);
         armSCII8CodePage.Add(1345, 210);
         armSCII8CodePage.Add(1346, 212);
         armSCII8CodePage.Add(1347, 214);
         armSCII8CodePage.Add(1348, 216);
         armSCII8CodePage.Add(1349, 218);
         armSCII8CodePage.Add(1350, 220);
         armSCII8CodePage.Add(1351, 222);
         armSCII8CodePage.Add(1352, 224);
         armSCII8CodePage.Add(1353, 226);
         armSCII8CodePage.Add(1354, 228);
         armSCII8CodePage.Add(1355, 230);
         armSCII8CodePage.Add(1356, 232);
         armSCII8CodePage.Add(1357, 234);
         armSCII8CodePage.Add(1358, 236);
         armSCII8CodePage.Add(1359, 238);
         armSCII8CodePage.Add(1360, 240);
         armSCII8CodePage.Add(1361, 242);
         armSCII8CodePage.Add(1362, 244);
         armSCII8CodePage.Add(1363, 246);
         armSCII8CodePage.Add(1364, 248);
         armSCII8CodePage.Add(1365, 250);
         armSCII8CodePage.Add(1366, 252);
         armSCII8CodePage.Add(1377, 179);
         armSCII8CodePage.Add(1378, 181);
         armSCII8CodePage.Add(1379, 183);
         armSCII8CodePage.Add(1380, 185);
         armSCII8CodePage.Add(1381, 187);
         armSCII8CodePage.Add(1382, 189);
         armSCII8CodePage.Add(1383, 191);
         armSCII8CodePage.Add(1384, 193);
         armSCII8CodePage.Add(1385, 195);
         armSCII8CodePage.Add(1386, 197);
         armSCII8CodePage.Add(1387, 199);
         armSCII8CodePage.Add(1388, 201);
         armSCII8CodePage.Add(1389, 203);
         armSCII8CodePage.Add(1390, 205);
         armSCII8CodePage.Add(1391, 207);
         armSCII8CodePage.Add(1392, 209);
         armSCII8CodePage.Add(1393, 211);
         armSCII8CodePage.Add(1394, 213);
         armSCII8CodePage.Add(1395, 215);
         armSCII8CodePage.Add(1396, 217);
         armSCII8CodePage.Add(1397, 219);
         armSCII8CodePage.Add(1398, 221);
         armSCII8CodePage.Add(1399, 223);
         armSCII8CodePage.Add(1400, 225);
         armSCII8CodePage.Add(1401, 227);
         armSCII8CodePage.Add(1402, 229);
         armSCII8CodePage.Add(1403, 231);
         armSCII8CodePage.Add(1404, 233);
         armSCII8CodePage.Add(1405, 235);
         armSCII8CodePage.Add(1406, 237);
         armSCII8CodePage.Add(1407, 239);
         armSCII8CodePage.Add(1408, 241);
         armSCII8CodePage.Add(1409, 243);
         armSCII8CodePage.Add(1410, 245);
         armSCII8CodePage.Add(1411, 247);
         armSCII8CodePage.Add(1412, 249);
         armSCII8CodePage.Add(1413, 251);
         armSCII8CodePage.Add(1414, 253);
      }


      /// <summary>
      /// Splits after an outer Trim; the pieces themselves are not trimmed. Example: with ',',
      /// "a,b,,c" gives "a", "b", "", "c". ",a" gives "", "a", and "a," gives only "a", because the
      /// loop stops once the rest is empty. An empty or all-blank string gives an empty list, and
      /// null throws.
      /// </summary>
      public static ArrayList FillArrayByString(string val, char delim)
      {
         ArrayList returnArr = new ArrayList();
         val = val.Trim();

         while (val.Length > 0)
         {
            int j = val.IndexOf(delim);
            if (j < 0)
            {
               returnArr.Add(val);
               break;
            }
            string addStr = val.Substring(0, j);
            returnArr.Add(addStr);
            if (val.Length > 0)
               val = val.Substring(j + 1);
         }
         return returnArr;
      }

      public static bool IsNumeric(string val)
      {
         // Needs at least one ASCII digit and nothing else: "" and "12a" give false, and a sign or
         // decimal point fails. Null makes IsMatch throw.
         Regex regEx = new Regex("^[0-9]+$");

         if (!regEx.IsMatch(val))
         {
            return false;
         }
         return true;
      }

      public static bool ValidateMAC(string macVal, char delim)
      {
         // Needs exactly six hex groups; a group that is empty or not valid hex returns false.
         string[] sa = macVal.Split(delim);
         if (sa.Length != 6)
            return false;

         foreach (string s in sa)
         {
            Byte val;
            // With AllowHexSpecifier only, each group must be hex without a 0x prefix,
            // case-insensitive, 0 to FF. Example: with ':', "00:1A:2b:3C:4D:5E" passes, and a
            // group "100" overflows and gives false.
            if (!Byte.TryParse(s, System.Globalization.NumberStyles.AllowHexSpecifier, null, out val))
               return false;
         }

         return true;
      }

      public static bool ValidateIP4(string ipVal)
      {
         // Exactly four dot-separated parts, each parsed as a decimal byte.
         string[] sa = ipVal.Split('.');
         if (sa.Length != 4)
            return false;
         try
         {
            foreach (string s in sa)
            {
               // Any parse exception gives false. An empty part, as in "1..2.3", throws
               // FormatException, and "256" throws OverflowException.
               Byte val = Convert.ToByte(s);
            }
         }
         catch (Exception)
         {
            return false;
         }

         return true;
      }

      public static bool ValidateIP6(string ipVal)
      {
         // Exactly six dot-separated parts, each parsed as a decimal byte from 0 to 255; any parse
         // exception gives false.
         string[] sa = ipVal.Split('.');
         if (sa.Length != 6)
            return false;
         try
         {
            foreach (string s in sa)
            {
               Byte val = Convert.ToByte(s);
            }
         }
         catch (Exception)
         {
            return false;
         }
         return true;
      }

   }
}
