/*
 * Pairs one cash-desk action from FastKeys with a Windows Forms key and holds display text for
 * both. The internal constructor stores the key and the action and derives a short caption from
 * the key through GetShortDescription. It then picks a pair of resource indices for the action in
 * one switch and reads a description and an extended description through
 * CashDeskGlobalsStings.GetString. All text is fetched at construction and handed back by plain
 * getters. Only Key can be reassigned: its setter refreshes the short caption, while the action
 * and its two captions stay as first built.
 */
using System.Windows.Forms;

using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;


namespace QuaneRen.MP2003.CashDesk.Globals
{
	public sealed partial class CashProfile
	{
		public partial class FastKey
		{			
			/// <summary>
			/// Internal, so only code in the same assembly can create a FastKey; elsewhere an
			/// instance can only have its Key changed. The key parameter is the Windows Forms Keys
			/// enum, a flags type, so a combination such as Keys.Control | Keys.F5 arrives as one
			/// value and is stored and passed on unchanged. If any GetString call throws, the
			/// exception leaves the constructor and no FastKey is produced.
			/// </summary>
			internal FastKey(FastKeys fastKey, Keys key)
			{
				// Stored as given. Key has a public setter, so this value can be replaced after
				// construction, unlike the action and the two resource captions.
				this.key					= key;
				// The action is fixed from here on, because no setter writes fastKeyValue. The
				// switch below tests the fastKey parameter itself, so the captions it picks belong
				// to the same action this field holds.
				this.fastKeyValue			= fastKey;
				// ShortDescription is computed here from the key passed in. Setting Key later
				// recomputes it, so after a rebind it shows the caption of the new key.
				this.shortDescription		= GetShortDescription(key);

				// Each case assigns both description and extDescription and then breaks, so no
				// case falls through. Any FastKeys value not named in a case leaves both fields at
				// their default of null, and Description and ExtDescription then return null. Case
				// order has no effect on matching, and a second label for the same member would
				// not compile, so a new action needs exactly one new case, placed anywhere in the
				// list.
				switch (fastKey)
				{
					// The first three cases do not follow the pattern of the cases after them.
					// Percent reads description from 2013 and extDescription from 2015, so its two
					// indices are not adjacent.
					case FastKeys.Percent:
						this.description = CashDeskGlobalsStings.GetString(2013);
						this.extDescription =  CashDeskGlobalsStings.GetString(2015);
						break;
					// Mark's indices fall between and below Percent's: description from 2012 and
					// extDescription from 2014. Mark and Percent therefore alternate over 2012 to
					// 2015 instead of each owning an adjacent pair.
					case FastKeys.Mark:
						this.description = CashDeskGlobalsStings.GetString(2012);
						this.extDescription = CashDeskGlobalsStings.GetString(2014);
						break;
					// Product has an adjacent pair, description 2016 and extDescription 2017, with
					// description on the lower index like the two cases above it.
					case FastKeys.Product:
						this.description = CashDeskGlobalsStings.GetString(2016);
						this.extDescription = CashDeskGlobalsStings.GetString(2017);
						break;
					// A steady run starts here. extDescription gets an index and description gets
					// the next one, beginning with 2018 and 2019 for UsePlastCard, and each later
					// case adds two. The code writes description first, but the field order inside
					// a case does not matter because the two assignments are independent.
					case FastKeys.UsePlastCard:
						this.description = CashDeskGlobalsStings.GetString(2019);
						this.extDescription =  CashDeskGlobalsStings.GetString(2018);
						break;
					case FastKeys.UseCertificate:
						this.description = CashDeskGlobalsStings.GetString(2021);
						this.extDescription =  CashDeskGlobalsStings.GetString(2020);
						break;
					// Parachute is third in the run that starts at UsePlastCard, so its pair is
					// 2018 + 2·2 = 2022 for extDescription and 2023 for description. Repeat,
					// fourth, gets 2024 and 2025.
					case FastKeys.Parachute:
						this.description = CashDeskGlobalsStings.GetString(2023);
						this.extDescription = CashDeskGlobalsStings.GetString(2022);
						break;
					case FastKeys.Repeat:
						this.description = CashDeskGlobalsStings.GetString(2025);
						this.extDescription = CashDeskGlobalsStings.GetString(2024);
						break;
					case FastKeys.ChequeCopy:
						this.description = CashDeskGlobalsStings.GetString(2027);
						this.extDescription =  CashDeskGlobalsStings.GetString(2026);
						break;
					// CancelRowChequeEscape is sixth in the run: 2018 + 2·5 = 2028 for
					// extDescription and 2029 for description.
					case FastKeys.CancelRowChequeEscape:
						this.description =  CashDeskGlobalsStings.GetString(2029);
						this.extDescription = CashDeskGlobalsStings.GetString(2028);
						break;
					// UsePurseEscape reads extDescription from 2030. The next case uses that same
					// index, so both actions show the same extended text.
					case FastKeys.UsePurseEscape:
						this.description =  CashDeskGlobalsStings.GetString(2031);
						this.extDescription = CashDeskGlobalsStings.GetString(2030);
						break;
					// UsePurseEscapeCatalog breaks the run. Its description comes from 2728, far
					// from the other indices in this block, while extDescription repeats 2030 from
					// UsePurseEscape. Changing the text stored at 2030 changes the extended
					// caption of both actions.
					case FastKeys.UsePurseEscapeCatalog:
						this.description = CashDeskGlobalsStings.GetString(2728);
						this.extDescription = CashDeskGlobalsStings.GetString(2030);
						break;
					// The run carries on past UsePurseEscapeCatalog as though that case were
					// absent. CheckCertificate takes 2032 and 2033, right after UsePurseEscape's
					// 2030 and 2031.
					case FastKeys.CheckCertificate:
						this.description = CashDeskGlobalsStings.GetString(2033);
						this.extDescription = CashDeskGlobalsStings.GetString(2032);
						break;
					case FastKeys.PayByCert:
						this.description = CashDeskGlobalsStings.GetString(2035);
						this.extDescription = CashDeskGlobalsStings.GetString(2034);
						break;
					case FastKeys.ChequeGood:
						this.description = CashDeskGlobalsStings.GetString(2037);
						this.extDescription =  CashDeskGlobalsStings.GetString(2036);
						break;
					case FastKeys.JuridicalP:
						this.description = CashDeskGlobalsStings.GetString(2039);
						this.extDescription = CashDeskGlobalsStings.GetString(2038);
						break;
					case FastKeys.Autoplus:
						this.description = CashDeskGlobalsStings.GetString(2041);
						this.extDescription =  CashDeskGlobalsStings.GetString(2040);
						break;
					case FastKeys.UseDebitCard:
						this.description = CashDeskGlobalsStings.GetString(2043);
						this.extDescription =  CashDeskGlobalsStings.GetString(2042);
						break;
					case FastKeys.UseGiftCard:
						this.description = CashDeskGlobalsStings.GetString(2045);
						this.extDescription = CashDeskGlobalsStings.GetString(2044);
						break;
					// The three FastReports cases end the run at 2046/2047, 2048/2049 and
					// 2050/2051, each pair being extDescription then description.
					case FastKeys.FastReportsPayIn:
						this.description = CashDeskGlobalsStings.GetString(2047);
						this.extDescription =  CashDeskGlobalsStings.GetString(2046);
						break;
					case FastKeys.FastReportsPayOut:
						this.description = CashDeskGlobalsStings.GetString(2049);
						this.extDescription =  CashDeskGlobalsStings.GetString(2048);
						break;
					case FastKeys.FastReportsAccountant:
						this.description = CashDeskGlobalsStings.GetString(2051);
						this.extDescription =  CashDeskGlobalsStings.GetString(2050);
						break;
					// The RowNumber cases write extDescription before description and keep the
					// same index rule as the run above. RowNumberN reads extDescription from 2052
					// + 2N and description from 2053 + 2N. RowNumber7 therefore gets 2066 and
					// 2067, and the block picks up directly after FastReportsAccountant's 2050 and
					// 2051.
					case FastKeys.RowNumber0:
						this.extDescription = CashDeskGlobalsStings.GetString(2052);
						this.description = CashDeskGlobalsStings.GetString(2053);
						break;
					case FastKeys.RowNumber1:
						this.extDescription = CashDeskGlobalsStings.GetString(2054);
						this.description = CashDeskGlobalsStings.GetString(2055);
						break;
					case FastKeys.RowNumber2:
						this.extDescription = CashDeskGlobalsStings.GetString(2056);
						this.description = CashDeskGlobalsStings.GetString(2057);
						break;
					case FastKeys.RowNumber3:
						this.extDescription = CashDeskGlobalsStings.GetString(2058);
						this.description = CashDeskGlobalsStings.GetString(2059);
						break;
					case FastKeys.RowNumber4:
						this.extDescription = CashDeskGlobalsStings.GetString(2060);
						this.description = CashDeskGlobalsStings.GetString(2061);
						break;
					case FastKeys.RowNumber5:
						this.extDescription = CashDeskGlobalsStings.GetString(2062);
						this.description = CashDeskGlobalsStings.GetString(2063);
						break;
					case FastKeys.RowNumber6:
						this.extDescription = CashDeskGlobalsStings.GetString(2064);
						this.description = CashDeskGlobalsStings.GetString(2065);
						break;
					case FastKeys.RowNumber7:
						this.extDescription = CashDeskGlobalsStings.GetString(2066);
						this.description = CashDeskGlobalsStings.GetString(2067);
						break;
					case FastKeys.RowNumber8:
						this.extDescription = CashDeskGlobalsStings.GetString(2068);
						this.description = CashDeskGlobalsStings.GetString(2069);
						break;
					case FastKeys.RowNumber9:
						this.extDescription = CashDeskGlobalsStings.GetString(2070);
						this.description = CashDeskGlobalsStings.GetString(2071);
						break;
					// RowNumber10 follows the same rule: 2052 + 2·10 = 2072 for extDescription and
					// 2073 for description.
					case FastKeys.RowNumber10:
						this.extDescription = CashDeskGlobalsStings.GetString(2072);
						this.description = CashDeskGlobalsStings.GetString(2073);
						break;
					case FastKeys.RowNumber11:
						this.extDescription = CashDeskGlobalsStings.GetString(2074);
						this.description = CashDeskGlobalsStings.GetString(2075);
						break;
					case FastKeys.RowNumber12:
						this.extDescription = CashDeskGlobalsStings.GetString(2076);
						this.description = CashDeskGlobalsStings.GetString(2077);
						break;
					case FastKeys.RowNumber13:
						this.extDescription = CashDeskGlobalsStings.GetString(2078);
						this.description = CashDeskGlobalsStings.GetString(2079);
						break;
					case FastKeys.RowNumber14:
						this.extDescription = CashDeskGlobalsStings.GetString(2080);
						this.description = CashDeskGlobalsStings.GetString(2081);
						break;
					case FastKeys.RowNumber15:
						this.extDescription = CashDeskGlobalsStings.GetString(2082);
						this.description = CashDeskGlobalsStings.GetString(2083);
						break;
					case FastKeys.RowNumber16:
						this.extDescription = CashDeskGlobalsStings.GetString(2084);
						this.description = CashDeskGlobalsStings.GetString(2085);
						break;
					case FastKeys.RowNumber17:
						this.extDescription = CashDeskGlobalsStings.GetString(2086);
						this.description = CashDeskGlobalsStings.GetString(2087);
						break;
					case FastKeys.RowNumber18:
						this.extDescription = CashDeskGlobalsStings.GetString(2088);
						this.description = CashDeskGlobalsStings.GetString(2089);
						break;
					// RowNumber19 closes the block at 2052 + 38 = 2090 and 2091. The next case
					// does not continue at 2092 but jumps to 2123.
					case FastKeys.RowNumber19:
						this.extDescription = CashDeskGlobalsStings.GetString(2090);
						this.description = CashDeskGlobalsStings.GetString(2091);
						break;

					// The ExtFunction cases keep the same shape with a new base. ExtFunctionN
					// reads extDescription from 2123 + 2N and description from 2124 + 2N.
					// ExtFunction4, for example, gets 2131 and 2132, and ExtFunction8 ends the
					// group at 2139 and 2140.
					case FastKeys.ExtFunction0:
						this.extDescription = CashDeskGlobalsStings.GetString(2123);
						this.description = CashDeskGlobalsStings.GetString(2124);
						break;
					case FastKeys.ExtFunction1:
						this.extDescription = CashDeskGlobalsStings.GetString(2125);
						this.description = CashDeskGlobalsStings.GetString(2126);
						break;
					case FastKeys.ExtFunction2:
						this.extDescription = CashDeskGlobalsStings.GetString(2127);
						this.description = CashDeskGlobalsStings.GetString(2128);
						break;
					case FastKeys.ExtFunction3:
						this.extDescription = CashDeskGlobalsStings.GetString(2129);
						this.description = CashDeskGlobalsStings.GetString(2130);
						break;
					case FastKeys.ExtFunction4:
						this.extDescription = CashDeskGlobalsStings.GetString(2131);
						this.description = CashDeskGlobalsStings.GetString(2132);
						break;
					case FastKeys.ExtFunction5:
						this.extDescription = CashDeskGlobalsStings.GetString(2133);
						this.description = CashDeskGlobalsStings.GetString(2134);
						break;
					case FastKeys.ExtFunction6:
						this.extDescription = CashDeskGlobalsStings.GetString(2135);
						this.description = CashDeskGlobalsStings.GetString(2136);
						break;
					case FastKeys.ExtFunction7:
						this.extDescription = CashDeskGlobalsStings.GetString(2137);
						this.description = CashDeskGlobalsStings.GetString(2138);
						break;
					case FastKeys.ExtFunction8:
						this.extDescription = CashDeskGlobalsStings.GetString(2139);
						this.description = CashDeskGlobalsStings.GetString(2140);
						break;
					// DisplayArticle picks up where ExtFunction8 stopped, at 2141 and 2142. Each
					// case from here through SpecialOrder moves both indices up by two, so
					// SpecialOrder, thirteen cases later, lands on 2141 + 26 = 2167 and 2168.
					case FastKeys.DisplayArticle:
						this.extDescription = CashDeskGlobalsStings.GetString(2141);
						this.description = CashDeskGlobalsStings.GetString(2142);
						break;
					case FastKeys.EditRemainder:
						this.extDescription = CashDeskGlobalsStings.GetString(2143);
						this.description = CashDeskGlobalsStings.GetString(2144);
						break;
					case FastKeys.Edit:
						this.extDescription = CashDeskGlobalsStings.GetString(2145);
						this.description = CashDeskGlobalsStings.GetString(2146);
						break;
					case FastKeys.ShowCost:
						this.extDescription = CashDeskGlobalsStings.GetString(2147);
						this.description = CashDeskGlobalsStings.GetString(2148);
						break;
					case FastKeys.ShowDiscount:
						this.extDescription = CashDeskGlobalsStings.GetString(2149);
						this.description = CashDeskGlobalsStings.GetString(2150);
						break;
					case FastKeys.ShowRemainders:
						this.extDescription = CashDeskGlobalsStings.GetString(2151);
						this.description = CashDeskGlobalsStings.GetString(2152);
						break;
					case FastKeys.SpeedPrint:
						this.extDescription = CashDeskGlobalsStings.GetString(2153);
						this.description = CashDeskGlobalsStings.GetString(2154);
						break;
					// Broken is at position seven counting DisplayArticle as zero, which gives
					// 2141 + 14 = 2155 for extDescription and 2156 for description.
					case FastKeys.Broken:
						this.extDescription = CashDeskGlobalsStings.GetString(2155);
						this.description = CashDeskGlobalsStings.GetString(2156);
						break;

					// Catalog belongs to this run with 2157 and 2158. It is a different member
					// from EscapeCatalog and UsePurseEscapeCatalog further down, and each of those
					// reads its own indices.
					case FastKeys.Catalog:
						this.extDescription = CashDeskGlobalsStings.GetString(2157);
						this.description = CashDeskGlobalsStings.GetString(2158);
						break;
					case FastKeys.Return:
						this.extDescription = CashDeskGlobalsStings.GetString(2159);
						this.description = CashDeskGlobalsStings.GetString(2160);
						break;
					case FastKeys.SystemArticle:
						this.extDescription = CashDeskGlobalsStings.GetString(2161);
						this.description = CashDeskGlobalsStings.GetString(2162);
						break;
					case FastKeys.SystemArticle2:
						this.extDescription = CashDeskGlobalsStings.GetString(2163);
						this.description = CashDeskGlobalsStings.GetString(2164);
						break;
					case FastKeys.ShowAllDiscounts:
						this.extDescription = CashDeskGlobalsStings.GetString(2165);
						this.description = CashDeskGlobalsStings.GetString(2166);
						break;
					case FastKeys.SpecialOrder:
						this.extDescription = CashDeskGlobalsStings.GetString(2167);
						this.description = CashDeskGlobalsStings.GetString(2168);
						break;
					// DispForward is listed before the Menu cases yet uses the higher pair, 2187
					// and 2188, which comes just after MenuPercent's 2186. Order in the switch and
					// order of the indices need not agree, because each case names its indices
					// outright.
					case FastKeys.DispForward:
						this.extDescription = CashDeskGlobalsStings.GetString(2187);
						this.description = CashDeskGlobalsStings.GetString(2188);
						break;
					// MenuAddBonus through MenuPercent step by two from 2179: MenuAddBonus
					// 2179/2180, MenuAddMark 2181/2182, MenuDebitPercent 2183/2184 and MenuPercent
					// 2185/2186, with extDescription on the lower index each time.
					case FastKeys.MenuAddBonus:
						this.extDescription = CashDeskGlobalsStings.GetString(2179);
						this.description = CashDeskGlobalsStings.GetString(2180);
						break;
					case FastKeys.MenuAddMark:
						this.extDescription = CashDeskGlobalsStings.GetString(2181);
						this.description = CashDeskGlobalsStings.GetString(2182);
						break;
					case FastKeys.MenuDebitPercent:
						this.extDescription = CashDeskGlobalsStings.GetString(2183);
						this.description = CashDeskGlobalsStings.GetString(2184);
						break;
					case FastKeys.MenuPercent:
						this.extDescription = CashDeskGlobalsStings.GetString(2185);
						this.description = CashDeskGlobalsStings.GetString(2186);
						break;
					// GoodsReturn starts another run at 2202 and 2203 that keeps extDescription on
					// the lower index.
					case FastKeys.GoodsReturn:
						this.extDescription = CashDeskGlobalsStings.GetString(2202);
						this.description = CashDeskGlobalsStings.GetString(2203);
						break;
					// ChequeCopy2 and ChequeCopy3 each have their own pair, 2204/2205 and
					// 2206/2207, separate from ChequeCopy's 2026/2027, so the numbered variants
					// can show text different from ChequeCopy and from each other.
					case FastKeys.ChequeCopy2:
						this.extDescription = CashDeskGlobalsStings.GetString(2204);
						this.description = CashDeskGlobalsStings.GetString(2205);
						break;
					case FastKeys.ChequeCopy3:
						this.extDescription = CashDeskGlobalsStings.GetString(2206);
						this.description = CashDeskGlobalsStings.GetString(2207);
						break;
					case FastKeys.OpenLastBazar:
						this.extDescription = CashDeskGlobalsStings.GetString(2209);
						this.description = CashDeskGlobalsStings.GetString(2210);
						break;
					case FastKeys.DebitPercent:
						this.extDescription = CashDeskGlobalsStings.GetString(2211);
						this.description = CashDeskGlobalsStings.GetString(2212);
						break;
					// Percent2 reads 2213 and 2214, which have no link to Percent's 2013 and 2015,
					// so the two members carry separate captions.
					case FastKeys.Percent2:
						this.extDescription = CashDeskGlobalsStings.GetString(2213);
						this.description = CashDeskGlobalsStings.GetString(2214);
						break;
					case FastKeys.AddBonus:
						this.extDescription = CashDeskGlobalsStings.GetString(2215);
						this.description = CashDeskGlobalsStings.GetString(2216);
						break;
					case FastKeys.MaxDiscount:
						this.extDescription = CashDeskGlobalsStings.GetString(2221);
						this.description = CashDeskGlobalsStings.GetString(2222);
						break;
					case FastKeys.X_Report:
						this.extDescription = CashDeskGlobalsStings.GetString(2223);
						this.description = CashDeskGlobalsStings.GetString(2224);
						break;
					case FastKeys.Z_Report:
						this.extDescription = CashDeskGlobalsStings.GetString(2225);
						this.description = CashDeskGlobalsStings.GetString(2226);
						break;
					case FastKeys.FP_Operations:
						this.extDescription = CashDeskGlobalsStings.GetString(2227);
						this.description = CashDeskGlobalsStings.GetString(2228);
						break;
					// JuridicalComp reads 2229 and 2230, separate from JuridicalP's 2038 and 2039
					// near the top of the switch.
					case FastKeys.JuridicalComp:
						this.extDescription = CashDeskGlobalsStings.GetString(2229);
						this.description = CashDeskGlobalsStings.GetString(2230);
						break;
					// Percent3 through MaxDiscount2 form one run from 2234 to 2247. Percent3 gets
					// 2234/2235, Mark2 2236/2237, AddBonus2 2238/2239, DebitPercent2 2240/2241,
					// EscapeCatalog 2242/2243, OpenLastLorvoFen 2244/2245 and MaxDiscount2
					// 2246/2247.
					case FastKeys.Percent3:
						this.extDescription = CashDeskGlobalsStings.GetString(2234);
						this.description = CashDeskGlobalsStings.GetString(2235);
						break;
					case FastKeys.Mark2:
						this.extDescription = CashDeskGlobalsStings.GetString(2236);
						this.description = CashDeskGlobalsStings.GetString(2237);
						break;
					case FastKeys.AddBonus2:
						this.extDescription = CashDeskGlobalsStings.GetString(2238);
						this.description = CashDeskGlobalsStings.GetString(2239);
						break;
					case FastKeys.DebitPercent2:
						this.extDescription = CashDeskGlobalsStings.GetString(2240);
						this.description = CashDeskGlobalsStings.GetString(2241);
						break;
					case FastKeys.EscapeCatalog:
						this.extDescription = CashDeskGlobalsStings.GetString(2242);
						this.description = CashDeskGlobalsStings.GetString(2243);
						break;
					case FastKeys.OpenLastLorvoFen:
						this.extDescription = CashDeskGlobalsStings.GetString(2244);
						this.description = CashDeskGlobalsStings.GetString(2245);
						break;
					case FastKeys.MaxDiscount2:
						this.extDescription = CashDeskGlobalsStings.GetString(2246);
						this.description = CashDeskGlobalsStings.GetString(2247);
						break;
					// SellPut reverses the pairing used above, so description reads 2275 and
					// extDescription 2276, with description on the lower index. SellTotal does the
					// same with 2253 and 2254. A case added next to these cannot copy the order of
					// its neighbours without checking which index feeds which field.
					case FastKeys.SellPut:
						this.extDescription = CashDeskGlobalsStings.GetString(2276);
						this.description = CashDeskGlobalsStings.GetString(2275);
						break;
					case FastKeys.SellTotal:
						this.extDescription = CashDeskGlobalsStings.GetString(2254);
						this.description = CashDeskGlobalsStings.GetString(2253);
						break;
					// DispMessage goes back to extDescription on the lower index, 2261, with
					// description on 2262. The three DispTotal cases that follow do the same, up
					// to DispTotal at 2267 and 2268.
					case FastKeys.DispMessage:
						this.extDescription = CashDeskGlobalsStings.GetString(2261);
						this.description = CashDeskGlobalsStings.GetString(2262);
						break;
					case FastKeys.DispTotalUSD:
						this.extDescription = CashDeskGlobalsStings.GetString(2263);
						this.description = CashDeskGlobalsStings.GetString(2264);
						break;
					case FastKeys.DispTotalRUB:
						this.extDescription = CashDeskGlobalsStings.GetString(2265);
						this.description = CashDeskGlobalsStings.GetString(2266);
						break;
					case FastKeys.DispTotal:
						this.extDescription = CashDeskGlobalsStings.GetString(2267);
						this.description = CashDeskGlobalsStings.GetString(2268);
						break;
					case FastKeys.AskCashier:
						this.extDescription = CashDeskGlobalsStings.GetString(2278);
						this.description = CashDeskGlobalsStings.GetString(2279);
						break;
					// The three PrintFrom cases step by two, 2281/2282, 2283/2284 and 2285/2286,
					// with extDescription on the lower index.
					case FastKeys.PrintFrom2File:
						this.extDescription = CashDeskGlobalsStings.GetString(2281);
						this.description = CashDeskGlobalsStings.GetString(2282);
						break;
					case FastKeys.PrintFrom4File:
						this.extDescription = CashDeskGlobalsStings.GetString(2283);
						this.description = CashDeskGlobalsStings.GetString(2284);
						break;
					case FastKeys.PrintFrom8File:
						this.extDescription = CashDeskGlobalsStings.GetString(2285);
						this.description = CashDeskGlobalsStings.GetString(2286);
						break;
					// UseAllCert, at 2287 and 2288, is the last case with extDescription on the
					// lower index before the switch below.
					case FastKeys.UseAllCert:
						this.extDescription = CashDeskGlobalsStings.GetString(2287);
						this.description = CashDeskGlobalsStings.GetString(2288);
						break;
					// From PrintDublicate on, the pairing flips and stays that way for a long
					// stretch. Description gets the lower index and extDescription the one above
					// it, here 2297 and 2298. FastReportDesigner follows with 2299 and 2300, and
					// PreviousRow with 2301 and 2302.
					case FastKeys.PrintDublicate:
						this.extDescription = CashDeskGlobalsStings.GetString(2298);
						this.description = CashDeskGlobalsStings.GetString(2297);
						break;
					case FastKeys.FastReportDesigner:
						this.extDescription = CashDeskGlobalsStings.GetString(2300);
						this.description = CashDeskGlobalsStings.GetString(2299);
						break;
					case FastKeys.PreviousRow:
						this.extDescription = CashDeskGlobalsStings.GetString(2302);
						this.description = CashDeskGlobalsStings.GetString(2301);
						break;
					case FastKeys.NextRow:
						this.extDescription = CashDeskGlobalsStings.GetString(2304);
						this.description = CashDeskGlobalsStings.GetString(2303);
						break;
					case FastKeys.SearchRow:
						this.extDescription = CashDeskGlobalsStings.GetString(2306);
						this.description = CashDeskGlobalsStings.GetString(2305);
						break;
					// UseIVC keeps the flipped order, with description from 2307 and
					// extDescription from 2308.
					case FastKeys.UseIVC:
						this.extDescription = CashDeskGlobalsStings.GetString(2308);
						this.description = CashDeskGlobalsStings.GetString(2307);
						break;
					case FastKeys.ChangePrinterBillon:
						this.extDescription = CashDeskGlobalsStings.GetString(2314);
						this.description = CashDeskGlobalsStings.GetString(2313);
						break;
					case FastKeys.WeightForward1:
						this.extDescription = CashDeskGlobalsStings.GetString(2316);
						this.description = CashDeskGlobalsStings.GetString(2315);
						break;
					case FastKeys.GiveDisp:
						this.extDescription = CashDeskGlobalsStings.GetString(2318);
						this.description = CashDeskGlobalsStings.GetString(2317);
						break;
					case FastKeys.RollBackPaymentDisp:
						this.extDescription = CashDeskGlobalsStings.GetString(2320);
						this.description = CashDeskGlobalsStings.GetString(2319);
						break;
					// Official, Partner and Corporat step by two, 2324/2325, 2326/2327 and
					// 2328/2329, with description on the lower index.
					case FastKeys.Official:
						this.extDescription = CashDeskGlobalsStings.GetString(2325);
						this.description = CashDeskGlobalsStings.GetString(2324);
						break;
					case FastKeys.Partner:
						this.extDescription = CashDeskGlobalsStings.GetString(2327);
						this.description = CashDeskGlobalsStings.GetString(2326);
						break;
					case FastKeys.Corporat:
						this.extDescription = CashDeskGlobalsStings.GetString(2329);
						this.description = CashDeskGlobalsStings.GetString(2328);
						break;
					case FastKeys.ShowPublicOferta:
						this.extDescription = CashDeskGlobalsStings.GetString(2331);
						this.description = CashDeskGlobalsStings.GetString(2330);
						break;
					// ChequeGood2 uses 2334 and 2335, and SendFixARM, listed after it, uses the
					// lower 2332 and 2333. Case order and index order differ here as well.
					case FastKeys.ChequeGood2:
						this.extDescription = CashDeskGlobalsStings.GetString(2335);
						this.description = CashDeskGlobalsStings.GetString(2334);
						break;
					case FastKeys.SendFixARM:
						this.extDescription = CashDeskGlobalsStings.GetString(2333);
						this.description = CashDeskGlobalsStings.GetString(2332);
						break;
					case FastKeys.ViewCheckQueue:
						this.extDescription = CashDeskGlobalsStings.GetString(2346);
						this.description = CashDeskGlobalsStings.GetString(2345);
						break;
					case FastKeys.ViewStoresOnline:
						this.extDescription = CashDeskGlobalsStings.GetString(2348);
						this.description = CashDeskGlobalsStings.GetString(2347);
						break;
					case FastKeys.OperationClientAccount:
						this.extDescription = CashDeskGlobalsStings.GetString(2350);
						this.description = CashDeskGlobalsStings.GetString(2349);
						break;
					case FastKeys.ShowClientInTaxForm:
						this.extDescription = CashDeskGlobalsStings.GetString(2352);
						this.description = CashDeskGlobalsStings.GetString(2351);
						break;
					// ChequeGood3 reads 2353 and 2354, separate from ChequeGood's 2036/2037 and
					// ChequeGood2's 2334/2335.
					case FastKeys.ChequeGood3:
						this.extDescription = CashDeskGlobalsStings.GetString(2354);
						this.description = CashDeskGlobalsStings.GetString(2353);
						break;
					case FastKeys.SetQuantuty:
						this.extDescription = CashDeskGlobalsStings.GetString(2356);
						this.description = CashDeskGlobalsStings.GetString(2355);
						break;
					case FastKeys.FillWithRemainder:
						this.extDescription = CashDeskGlobalsStings.GetString(2358);
						this.description = CashDeskGlobalsStings.GetString(2357);
						break;
					case FastKeys.DecrementRemainder:
						this.extDescription = CashDeskGlobalsStings.GetString(2360);
						this.description = CashDeskGlobalsStings.GetString(2359);
						break;
					case FastKeys.IncrementRemainder:
						this.extDescription = CashDeskGlobalsStings.GetString(2362);
						this.description = CashDeskGlobalsStings.GetString(2361);
						break;
					case FastKeys.ChangeByPartbon:
						this.extDescription = CashDeskGlobalsStings.GetString(2365);
						this.description = CashDeskGlobalsStings.GetString(2364);
						break;
					case FastKeys.ShowClient:
						this.extDescription = CashDeskGlobalsStings.GetString(2367);
						this.description = CashDeskGlobalsStings.GetString(2366);
						break;
					case FastKeys.NotesSet:
						this.extDescription = CashDeskGlobalsStings.GetString(2369);
						this.description = CashDeskGlobalsStings.GetString(2368);
						break;
					case FastKeys.Calculator:
						this.extDescription = CashDeskGlobalsStings.GetString(2371);
						this.description = CashDeskGlobalsStings.GetString(2370);
						break;
					case FastKeys.ShowGeneralResult:
						this.extDescription = CashDeskGlobalsStings.GetString(2376);
						this.description = CashDeskGlobalsStings.GetString(2375);
						break;
					case FastKeys.OperationAgregatePayment:
						this.extDescription = CashDeskGlobalsStings.GetString(2378);
						this.description = CashDeskGlobalsStings.GetString(2377);
						break;
					case FastKeys.ReportKM:
						this.extDescription = CashDeskGlobalsStings.GetString(2380);
						this.description = CashDeskGlobalsStings.GetString(2379);
						break;
					case FastKeys.UsePaymentMethodPanel:
						this.extDescription = CashDeskGlobalsStings.GetString(2382);
						this.description = CashDeskGlobalsStings.GetString(2381);
						break;
					case FastKeys.ShowSaleManager:
						this.extDescription = CashDeskGlobalsStings.GetString(2384);
						this.description = CashDeskGlobalsStings.GetString(2383);
						break;
					case FastKeys.OperationMarkCode:
						this.extDescription = CashDeskGlobalsStings.GetString(2386);
						this.description = CashDeskGlobalsStings.GetString(2385);
						break;
					// Menu is a separate member from the MenuAddBonus group above and reads 2398
					// and 2399, with description on the lower index.
					case FastKeys.Menu:
						this.extDescription = CashDeskGlobalsStings.GetString(2399);
						this.description = CashDeskGlobalsStings.GetString(2398);
						break;
					// IgnoreRTurn2 takes 2400 and 2401. RTurn and IgnorRtunr3 further down have
					// their own pairs, 2416/2417 and 2593/2594.
					case FastKeys.IgnoreRTurn2:
						this.extDescription = CashDeskGlobalsStings.GetString(2401);
						this.description = CashDeskGlobalsStings.GetString(2400);
						break;
					case FastKeys.AddMarkRM:
						this.extDescription = CashDeskGlobalsStings.GetString(2403);
						this.description = CashDeskGlobalsStings.GetString(2402);
						break;
					case FastKeys.SearchListArticle:
						this.extDescription = CashDeskGlobalsStings.GetString(2405);
						this.description = CashDeskGlobalsStings.GetString(2404);
						break;
					case FastKeys.FillPackageRemainder2:
						this.extDescription = CashDeskGlobalsStings.GetString(2407);
						this.description = CashDeskGlobalsStings.GetString(2406);
						break;
					case FastKeys.ParcelDisp:
						this.extDescription = CashDeskGlobalsStings.GetString(2409);
						this.description = CashDeskGlobalsStings.GetString(2408);
						break;
					case FastKeys.FastAddingKM:
						this.extDescription = CashDeskGlobalsStings.GetString(2411);
						this.description = CashDeskGlobalsStings.GetString(2410);
						break;
					case FastKeys.OperationNextCM:
						this.extDescription = CashDeskGlobalsStings.GetString(2413);
						this.description = CashDeskGlobalsStings.GetString(2412);
						break;
					case FastKeys.OperationPreviousCM:
						this.extDescription = CashDeskGlobalsStings.GetString(2415);
						this.description = CashDeskGlobalsStings.GetString(2414);
						break;
					case FastKeys.RTurn:
						this.extDescription = CashDeskGlobalsStings.GetString(2417);
						this.description = CashDeskGlobalsStings.GetString(2416);
						break;
					case FastKeys.HistoryCM:
						this.extDescription = CashDeskGlobalsStings.GetString(2423);
						this.description = CashDeskGlobalsStings.GetString(2422);
						break;
					case FastKeys.OperationKiosk:
						this.extDescription = CashDeskGlobalsStings.GetString(2428);
						this.description = CashDeskGlobalsStings.GetString(2427);
						break;
					case FastKeys.PaybackKM:
						this.extDescription = CashDeskGlobalsStings.GetString(2430);
						this.description = CashDeskGlobalsStings.GetString(2429);
						break;
					case FastKeys.ChangeSaleManager:
						this.extDescription = CashDeskGlobalsStings.GetString(2432);
						this.description = CashDeskGlobalsStings.GetString(2431);
						break;
					// GiftCard and UseGiftCard are distinct members with distinct pairs, 2433/2434
					// here and 2044/2045 near the top.
					case FastKeys.GiftCard:
						this.extDescription = CashDeskGlobalsStings.GetString(2434);
						this.description = CashDeskGlobalsStings.GetString(2433);
						break;
					case FastKeys.ControlCardCheck:
						this.extDescription = CashDeskGlobalsStings.GetString(2438);
						this.description = CashDeskGlobalsStings.GetString(2437);
						break;
					case FastKeys.ParcelGoods:
						this.extDescription = CashDeskGlobalsStings.GetString(2441);
						this.description = CashDeskGlobalsStings.GetString(2440);
						break;
					case FastKeys.ParcelGoods2:
						this.extDescription = CashDeskGlobalsStings.GetString(2443);
						this.description = CashDeskGlobalsStings.GetString(2442);
						break;
					case FastKeys.FastAddingGS:
						this.extDescription = CashDeskGlobalsStings.GetString(2445);
						this.description = CashDeskGlobalsStings.GetString(2444);
						break;
					case FastKeys.MoveSearchDown:
						this.extDescription = CashDeskGlobalsStings.GetString(2447);
						this.description = CashDeskGlobalsStings.GetString(2446);
						break;
					case FastKeys.MoveSearchUp:
						this.extDescription = CashDeskGlobalsStings.GetString(2449);
						this.description = CashDeskGlobalsStings.GetString(2448);
						break;
					// DataTAQSale uses 2450 and 2451 and DataTAQReturn uses 2452 and 2453. The
					// case listed between them reads indices far outside that range.
					case FastKeys.DataTAQSale:
						this.extDescription = CashDeskGlobalsStings.GetString(2451);
						this.description = CashDeskGlobalsStings.GetString(2450);
						break;
					// LoadDirectCargoFromXML reads 2745 and 2746, with description on the lower
					// index like its neighbours. Its place in the list has no effect on matching.
					case FastKeys.LoadDirectCargoFromXML:
						this.extDescription = CashDeskGlobalsStings.GetString(2746);
						this.description = CashDeskGlobalsStings.GetString(2745);
						break;
					case FastKeys.DataTAQReturn:
						this.extDescription = CashDeskGlobalsStings.GetString(2453);
						this.description = CashDeskGlobalsStings.GetString(2452);
						break;
					case FastKeys.GetSystemInfo:
						this.extDescription = CashDeskGlobalsStings.GetString(2455);
						this.description = CashDeskGlobalsStings.GetString(2454);
						break;
					case FastKeys.FillMenu:
						this.extDescription = CashDeskGlobalsStings.GetString(2457);
						this.description = CashDeskGlobalsStings.GetString(2456);
						break;
					// NotR_Z_Report reads 2458 and 2459, apart from Z_Report's 2225 and 2226.
					case FastKeys.NotR_Z_Report:
						this.extDescription = CashDeskGlobalsStings.GetString(2459);
						this.description = CashDeskGlobalsStings.GetString(2458);
						break;
					// Notes reads 2460 and 2461, apart from NotesSet's 2368 and 2369.
					case FastKeys.Notes:
						this.extDescription = CashDeskGlobalsStings.GetString(2461);
						this.description = CashDeskGlobalsStings.GetString(2460);
						break;
					case FastKeys.OpenExchangeADO:
						this.extDescription = CashDeskGlobalsStings.GetString(2463);
						this.description = CashDeskGlobalsStings.GetString(2462);
						break;
					case FastKeys.FiskCenter:
						this.extDescription = CashDeskGlobalsStings.GetString(2471);
						this.description = CashDeskGlobalsStings.GetString(2470);
						break;
					case FastKeys.AskAndPut:
						this.extDescription = CashDeskGlobalsStings.GetString(2481);
						this.description = CashDeskGlobalsStings.GetString(2480);
						break;
					// BillOper through BillOper5 each take an adjacent pair, stepping by two from
					// 2482/2483 to 2490/2491, with description on the lower index.
					case FastKeys.BillOper:
						this.extDescription = CashDeskGlobalsStings.GetString(2483);
						this.description = CashDeskGlobalsStings.GetString(2482);
						break;
					case FastKeys.BillOper2:
						this.extDescription = CashDeskGlobalsStings.GetString(2485);
						this.description = CashDeskGlobalsStings.GetString(2484);
						break;
					case FastKeys.BillOper3:
						this.extDescription = CashDeskGlobalsStings.GetString(2487);
						this.description = CashDeskGlobalsStings.GetString(2486);
						break;
					case FastKeys.BillOper4:
						this.extDescription = CashDeskGlobalsStings.GetString(2489);
						this.description = CashDeskGlobalsStings.GetString(2488);
						break;
					case FastKeys.BillOper5:
						this.extDescription = CashDeskGlobalsStings.GetString(2491);
						this.description = CashDeskGlobalsStings.GetString(2490);
						break;
					case FastKeys.FillingSalesName:
						this.extDescription = CashDeskGlobalsStings.GetString(2495);
						this.description = CashDeskGlobalsStings.GetString(2494);
						break;
					// InputscalesUnitCount is listed first but takes 2502 and 2503, above
					// FillingScalesUnitCount's 2498/2499 and FillingScalesUnitCount2's 2500/2501.
					case FastKeys.InputscalesUnitCount:
						this.extDescription = CashDeskGlobalsStings.GetString(2503);
						this.description = CashDeskGlobalsStings.GetString(2502);
						break;
					case FastKeys.FillingScalesUnitCount:
						this.extDescription = CashDeskGlobalsStings.GetString(2499);
						this.description = CashDeskGlobalsStings.GetString(2498);
						break;
					case FastKeys.FillingScalesUnitCount2:
						this.extDescription = CashDeskGlobalsStings.GetString(2501);
						this.description = CashDeskGlobalsStings.GetString(2500);
						break;
					case FastKeys.MakeAdditionalChequeCopy:
						this.extDescription = CashDeskGlobalsStings.GetString(2505);
						this.description = CashDeskGlobalsStings.GetString(2504);
						break;
					case FastKeys.ShowHistory:
						this.extDescription = CashDeskGlobalsStings.GetString(2507);
						this.description = CashDeskGlobalsStings.GetString(2506);
						break;
					case FastKeys.ChequeLenght:
						this.extDescription = CashDeskGlobalsStings.GetString(2510);
						this.description = CashDeskGlobalsStings.GetString(2509);
						break;
					case FastKeys.FillingMPO:
						this.extDescription = CashDeskGlobalsStings.GetString(2517);
						this.description = CashDeskGlobalsStings.GetString(2516);
						break;
					case FastKeys.Bindin:
						this.extDescription = CashDeskGlobalsStings.GetString(2519);
						this.description = CashDeskGlobalsStings.GetString(2518);
						break;
					case FastKeys.CancelByNote:
						this.extDescription = CashDeskGlobalsStings.GetString(2525);
						this.description = CashDeskGlobalsStings.GetString(2524);
						break;
					case FastKeys.DiscountInfo:
						this.extDescription = CashDeskGlobalsStings.GetString(2527);
						this.description = CashDeskGlobalsStings.GetString(2526);
						break;
					case FastKeys.DiscountProduct:
						this.extDescription = CashDeskGlobalsStings.GetString(2529);
						this.description = CashDeskGlobalsStings.GetString(2528);
						break;
					case FastKeys.OpenControlAccess:
						this.extDescription = CashDeskGlobalsStings.GetString(2531);
						this.description = CashDeskGlobalsStings.GetString(2530);
						break;
					case FastKeys.NoChequeChange2:
						this.extDescription = CashDeskGlobalsStings.GetString(2533);
						this.description = CashDeskGlobalsStings.GetString(2532);
						break;
					case FastKeys.MaterialCostPrice:
						this.extDescription = CashDeskGlobalsStings.GetString(2535);
						this.description = CashDeskGlobalsStings.GetString(2534);
						break;
					case FastKeys.ScannerFix:
						this.extDescription = CashDeskGlobalsStings.GetString(2537);
						this.description = CashDeskGlobalsStings.GetString(2536);
						break;
					case FastKeys.SalePut:
						this.extDescription = CashDeskGlobalsStings.GetString(2545);
						this.description = CashDeskGlobalsStings.GetString(2544);
						break;
					case FastKeys.OpenLastWhB:
						this.extDescription = CashDeskGlobalsStings.GetString(2547);
						this.description = CashDeskGlobalsStings.GetString(2546);
						break;
					// DecOne1 reads 2548/2549 and IncOne1 reads 2552/2553. OpenRemainderEdit,
					// listed between them, takes the pair in between, 2550/2551.
					case FastKeys.DecOne1:
						this.extDescription = CashDeskGlobalsStings.GetString(2549);
						this.description = CashDeskGlobalsStings.GetString(2548);
						break;
					case FastKeys.OpenRemainderEdit:
						this.extDescription = CashDeskGlobalsStings.GetString(2551);
						this.description = CashDeskGlobalsStings.GetString(2550);
						break;
					case FastKeys.IncOne1:
						this.extDescription = CashDeskGlobalsStings.GetString(2553);
						this.description = CashDeskGlobalsStings.GetString(2552);
						break;
					case FastKeys.PrintCopyConstr:
						this.extDescription = CashDeskGlobalsStings.GetString(2555);
						this.description = CashDeskGlobalsStings.GetString(2554);
						break;
					case FastKeys.Route:
						this.extDescription = CashDeskGlobalsStings.GetString(2557);
						this.description = CashDeskGlobalsStings.GetString(2556);
						break;
					// ShowPublicOfertaAndPrint reads 2558 and 2559, separate from
					// ShowPublicOferta's 2330 and 2331.
					case FastKeys.ShowPublicOfertaAndPrint:
						this.extDescription = CashDeskGlobalsStings.GetString(2559);
						this.description = CashDeskGlobalsStings.GetString(2558);
						break;
					case FastKeys.OpenKM:
						this.extDescription = CashDeskGlobalsStings.GetString(2562);
						this.description = CashDeskGlobalsStings.GetString(2561);
						break;
					case FastKeys.ShowLastCash:
						this.extDescription = CashDeskGlobalsStings.GetString(2570);
						this.description = CashDeskGlobalsStings.GetString(2569);
						break;
					case FastKeys.ToZeroCont1:
						this.extDescription = CashDeskGlobalsStings.GetString(2572);
						this.description = CashDeskGlobalsStings.GetString(2571);
						break;
					case FastKeys.OpenCalcPrice:
						this.extDescription = CashDeskGlobalsStings.GetString(2580);
						this.description = CashDeskGlobalsStings.GetString(2579);
						break;
					case FastKeys.ShowHistoryBonus:
						this.extDescription = CashDeskGlobalsStings.GetString(2582);
						this.description = CashDeskGlobalsStings.GetString(2581);
						break;
					case FastKeys.ClearClientAcc:
						this.extDescription = CashDeskGlobalsStings.GetString(2584);
						this.description = CashDeskGlobalsStings.GetString(2583);
						break;
					case FastKeys.ShowPodarCard:
						this.extDescription = CashDeskGlobalsStings.GetString(2588);
						this.description = CashDeskGlobalsStings.GetString(2587);
						break;
					case FastKeys.ShowCommentWindow:
						this.extDescription = CashDeskGlobalsStings.GetString(2590);
						this.description = CashDeskGlobalsStings.GetString(2589);
						break;
					case FastKeys.CheckCash:
						this.extDescription = CashDeskGlobalsStings.GetString(2592);
						this.description = CashDeskGlobalsStings.GetString(2591);
						break;
					case FastKeys.IgnorRtunr3:
						this.extDescription = CashDeskGlobalsStings.GetString(2594);
						this.description = CashDeskGlobalsStings.GetString(2593);
						break;
					case FastKeys.CalcRunOut:
						this.extDescription = CashDeskGlobalsStings.GetString(2596);
						this.description = CashDeskGlobalsStings.GetString(2595);
						break;
					case FastKeys.Reset2Sum:
						this.extDescription = CashDeskGlobalsStings.GetString(2606);
						this.description = CashDeskGlobalsStings.GetString(2605);
						break;
					case FastKeys.Change_Photo:
						this.extDescription = CashDeskGlobalsStings.GetString(2608);
						this.description = CashDeskGlobalsStings.GetString(2607);
						break;
					case FastKeys.OkDetailed:
						this.extDescription = CashDeskGlobalsStings.GetString(2610);
						this.description = CashDeskGlobalsStings.GetString(2609);
						break;
					case FastKeys.BookingFrame:
						this.extDescription = CashDeskGlobalsStings.GetString(2618);
						this.description = CashDeskGlobalsStings.GetString(2617);
						break;
					case FastKeys.QuantityUpDown:
						this.extDescription = CashDeskGlobalsStings.GetString(2620);
						this.description = CashDeskGlobalsStings.GetString(2619);
						break;
					case FastKeys.GeneralDiscount:
						this.extDescription = CashDeskGlobalsStings.GetString(2622);
						this.description = CashDeskGlobalsStings.GetString(2621);
						break;
					case FastKeys.CurentSale:
						this.extDescription = CashDeskGlobalsStings.GetString(2625);
						this.description = CashDeskGlobalsStings.GetString(2624);
						break;
					case FastKeys.Print_Report:
						this.extDescription = CashDeskGlobalsStings.GetString(2627);
						this.description = CashDeskGlobalsStings.GetString(2626);
						break;
					// ShoWeightForward reads 2628 and 2629, apart from WeightForward1's 2315 and
					// 2316.
					case FastKeys.ShoWeightForward:
						this.extDescription = CashDeskGlobalsStings.GetString(2629);
						this.description = CashDeskGlobalsStings.GetString(2628);
						break;
					case FastKeys.RequestForExpiration:
						this.extDescription = CashDeskGlobalsStings.GetString(2631);
						this.description = CashDeskGlobalsStings.GetString(2630);
						break;
					case FastKeys.PenalhronoArticlesList:
						this.extDescription = CashDeskGlobalsStings.GetString(2633);
						this.description = CashDeskGlobalsStings.GetString(2632);
						break;
					case FastKeys.LogoutPasswordChanger:
						this.extDescription = CashDeskGlobalsStings.GetString(2647);
						this.description = CashDeskGlobalsStings.GetString(2646);
						break;
					case FastKeys.Photo_View:
						this.extDescription = CashDeskGlobalsStings.GetString(2650);
						this.description = CashDeskGlobalsStings.GetString(2649);
						break;
					case FastKeys.TextMailerFrame:
						this.extDescription = CashDeskGlobalsStings.GetString(2652);
						this.description = CashDeskGlobalsStings.GetString(2651);
						break;
					// The _Control cases from Authorized_Control to Escrow_Control step by two,
					// from 2653/2654 up to 2665/2666, with description on the lower index each
					// time.
					case FastKeys.Authorized_Control:
						this.extDescription = CashDeskGlobalsStings.GetString(2654);
						this.description = CashDeskGlobalsStings.GetString(2653);
						break;
					case FastKeys.Customer_Control:
						this.extDescription = CashDeskGlobalsStings.GetString(2656);
						this.description = CashDeskGlobalsStings.GetString(2655);
						break;
					case FastKeys.Police3_Control:
						this.extDescription = CashDeskGlobalsStings.GetString(2658);
						this.description = CashDeskGlobalsStings.GetString(2657);
						break;
					case FastKeys.DNS_Control:
						this.extDescription = CashDeskGlobalsStings.GetString(2660);
						this.description = CashDeskGlobalsStings.GetString(2659);
						break;
					case FastKeys.Authenthikation_Control:
						this.extDescription = CashDeskGlobalsStings.GetString(2662);
						this.description = CashDeskGlobalsStings.GetString(2661);
						break;
					case FastKeys.Access_Control:
						this.extDescription = CashDeskGlobalsStings.GetString(2664);
						this.description = CashDeskGlobalsStings.GetString(2663);
						break;
					case FastKeys.Escrow_Control:
						this.extDescription = CashDeskGlobalsStings.GetString(2666);
						this.description = CashDeskGlobalsStings.GetString(2665);
						break;
					case FastKeys.ColorText:
						this.extDescription = CashDeskGlobalsStings.GetString(2668);
						this.description = CashDeskGlobalsStings.GetString(2667);
						break;
					case FastKeys.PhoneCatalog:
						this.extDescription = CashDeskGlobalsStings.GetString(2670);
						this.description = CashDeskGlobalsStings.GetString(2669);
						break;
					case FastKeys.LPlan:
						this.extDescription = CashDeskGlobalsStings.GetString(2672);
						this.description = CashDeskGlobalsStings.GetString(2671);
						break;
					case FastKeys.Echo_Test:
						this.extDescription = CashDeskGlobalsStings.GetString(2675);
						this.description = CashDeskGlobalsStings.GetString(2674);
						break;
					case FastKeys.Hello_Macro:
						this.extDescription = CashDeskGlobalsStings.GetString(2677);
						this.description = CashDeskGlobalsStings.GetString(2676);
						break;
					// Bonus_Accauntation, ION_Accauntation and UniCategorial_Accauntation take
					// 2680/2681, 2682/2683 and 2684/2685, with description on the lower index.
					case FastKeys.Bonus_Accauntation:
						this.extDescription = CashDeskGlobalsStings.GetString(2681);
						this.description = CashDeskGlobalsStings.GetString(2680);
						break;
					case FastKeys.ION_Accauntation:
						this.extDescription = CashDeskGlobalsStings.GetString(2683);
						this.description = CashDeskGlobalsStings.GetString(2682);
						break;
					case FastKeys.UniCategorial_Accauntation:
						this.extDescription = CashDeskGlobalsStings.GetString(2685);
						this.description = CashDeskGlobalsStings.GetString(2684);
						break;
					// DialogAcceptCash and DialogCanceleCash read 2820/2821 and 2822/2823, the
					// highest indices in the switch, and assign description first from the lower
					// index.
					case FastKeys.DialogAcceptCash:
						this.description = CashDeskGlobalsStings.GetString(2820);
						this.extDescription = CashDeskGlobalsStings.GetString(2821);
						break;
					case FastKeys.DialogCanceleCash:
						this.description = CashDeskGlobalsStings.GetString(2822);
						this.extDescription = CashDeskGlobalsStings.GetString(2823);
						break;
					// Dialog_Bonus_Promo_Accauntation goes back to 2686 and 2687, continuing from
					// UniCategorial_Accauntation's 2684 and 2685 as if the two Dialog cases above
					// were elsewhere.
					case FastKeys.Dialog_Bonus_Promo_Accauntation:
						this.extDescription = CashDeskGlobalsStings.GetString(2687);
						this.description = CashDeskGlobalsStings.GetString(2686);
						break;
					case FastKeys.Bonusystem_Accauntation:
						this.extDescription = CashDeskGlobalsStings.GetString(2689);
						this.description = CashDeskGlobalsStings.GetString(2688);
						break;
					case FastKeys.Special_Bonus_Accauntation:
						this.extDescription = CashDeskGlobalsStings.GetString(2691);
						this.description = CashDeskGlobalsStings.GetString(2690);
						break;
					// From OperationRecipeDocument to LookFormat the description index runs 2692,
					// 2694 and so on up to 2704, with extDescription one above it each time.
					case FastKeys.OperationRecipeDocument:
						this.extDescription = CashDeskGlobalsStings.GetString(2693);
						this.description = CashDeskGlobalsStings.GetString(2692);
						break;
					case FastKeys.OperationPreorder:
						this.extDescription = CashDeskGlobalsStings.GetString(2695);
						this.description = CashDeskGlobalsStings.GetString(2694);
						break;
					case FastKeys.ClientValidImage:
						this.extDescription = CashDeskGlobalsStings.GetString(2697);
						this.description = CashDeskGlobalsStings.GetString(2696);
						break;
					case FastKeys.OperationGiftDocument:
						this.extDescription = CashDeskGlobalsStings.GetString(2699);
						this.description = CashDeskGlobalsStings.GetString(2698);
						break;
					case FastKeys.OperationScanPreorderBarcode:
						this.extDescription = CashDeskGlobalsStings.GetString(2701);
						this.description = CashDeskGlobalsStings.GetString(2700);
						break;
					case FastKeys.ControlByDetailsRow:
						this.extDescription = CashDeskGlobalsStings.GetString(2703);
						this.description = CashDeskGlobalsStings.GetString(2702);
						break;
					case FastKeys.LookFormat:
						this.extDescription = CashDeskGlobalsStings.GetString(2705);
						this.description = CashDeskGlobalsStings.GetString(2704);
						break;
					// SearchInArticle flips the pairing again, so extDescription reads 2709 and
					// description reads the higher 2710. Most cases from here to CanselCommand
					// keep that order. AnswerWithBuyerQuestion is the exception, with description
					// on 2726 and extDescription on 2727.
					case FastKeys.SearchInArticle:
						this.extDescription = CashDeskGlobalsStings.GetString(2709);
						this.description = CashDeskGlobalsStings.GetString(2710);
						break;
					// SearchInArticleFilter has the same field order as SearchInArticle but reads
					// 2804 and 2805, which sit next to the indices of MobileBonusUsage and
					// SwitchToCatalogModeForDFK near the end of the switch.
					case FastKeys.SearchInArticleFilter:
						this.extDescription = CashDeskGlobalsStings.GetString(2804);
						this.description = CashDeskGlobalsStings.GetString(2805);
						break;
					case FastKeys.SuitABarcode:
						this.extDescription = CashDeskGlobalsStings.GetString(2713);
						this.description = CashDeskGlobalsStings.GetString(2714);
						break;
					case FastKeys.MacroValueCommand:
						this.extDescription = CashDeskGlobalsStings.GetString(2715);
						this.description = CashDeskGlobalsStings.GetString(2716);
						break;
					case FastKeys.CalculationOfChequeCommand:
						this.extDescription = CashDeskGlobalsStings.GetString(2717);
						this.description = CashDeskGlobalsStings.GetString(2718);
						break;
					case FastKeys.Always0ChequeNumber:
						this.extDescription = CashDeskGlobalsStings.GetString(2719);
						this.description = CashDeskGlobalsStings.GetString(2720);
						break;
					case FastKeys.UseList:
						this.extDescription = CashDeskGlobalsStings.GetString(2721);
						this.description = CashDeskGlobalsStings.GetString(2722);
						break;
					case FastKeys.AnswerWithBuyerQuestion:
						this.extDescription = CashDeskGlobalsStings.GetString(2727);
						this.description = CashDeskGlobalsStings.GetString(2726);
						break;
					// PrintReceiptFromResponseMacrosCommand through CreateChequeCommand step by
					// two from 2732/2733 to 2740/2741, with extDescription on the lower index.
					// OptionNumberOfResponseCommand then skips ahead to 2748/2749.
					case FastKeys.PrintReceiptFromResponseMacrosCommand:
						this.extDescription = CashDeskGlobalsStings.GetString(2732);
						this.description = CashDeskGlobalsStings.GetString(2733);
						break;
					case FastKeys.PrintReceiptCommand:
						this.extDescription = CashDeskGlobalsStings.GetString(2734);
						this.description = CashDeskGlobalsStings.GetString(2735);
						break;
					case FastKeys.PrintCrossLineFromMacrosCommand:
						this.extDescription = CashDeskGlobalsStings.GetString(2736);
						this.description = CashDeskGlobalsStings.GetString(2737);
						break;
					case FastKeys.PrintCrossLineCommand:
						this.extDescription = CashDeskGlobalsStings.GetString(2738);
						this.description = CashDeskGlobalsStings.GetString(2739);
						break;
					case FastKeys.CreateChequeCommand:
						this.extDescription = CashDeskGlobalsStings.GetString(2740);
						this.description = CashDeskGlobalsStings.GetString(2741);
						break;
					case FastKeys.OptionNumberOfResponseCommand:
						this.extDescription = CashDeskGlobalsStings.GetString(2748);
						this.description = CashDeskGlobalsStings.GetString(2749);
						break;
					// These command cases continue two at a time from 2750/2751 up to
					// AddizDiscountCommand's 2762/2763. CanselCommand then takes 2765 and 2766.
					case FastKeys.OpenCashDrawerCommand:
						this.extDescription = CashDeskGlobalsStings.GetString(2750);
						this.description = CashDeskGlobalsStings.GetString(2751);
						break;
					case FastKeys.NotPaperCutCommand:
						this.extDescription = CashDeskGlobalsStings.GetString(2752);
						this.description = CashDeskGlobalsStings.GetString(2753);
						break;
					case FastKeys.IsDeliveryCommand:
						this.extDescription = CashDeskGlobalsStings.GetString(2754);
						this.description = CashDeskGlobalsStings.GetString(2755);
						break;
					case FastKeys.Use24HourSystemCommand:
						this.extDescription = CashDeskGlobalsStings.GetString(2756);
						this.description = CashDeskGlobalsStings.GetString(2757);
						break;
					case FastKeys.OpenGiftCommand:
						this.extDescription = CashDeskGlobalsStings.GetString(2758);
						this.description = CashDeskGlobalsStings.GetString(2759);
						break;
					case FastKeys.DebitDiscountCommand:
						this.extDescription = CashDeskGlobalsStings.GetString(2760);
						this.description = CashDeskGlobalsStings.GetString(2761);
						break;
					case FastKeys.AddizDiscountCommand:
						this.extDescription = CashDeskGlobalsStings.GetString(2762);
						this.description = CashDeskGlobalsStings.GetString(2763);
						break;
					case FastKeys.CanselCommand:
						this.extDescription = CashDeskGlobalsStings.GetString(2765);
						this.description = CashDeskGlobalsStings.GetString(2766);
						break;
					// SendTextCommand flips the pairing once more, so description takes 2767 and
					// extDescription 2768. That order holds through OpenCheckCustomMacroCommand at
					// 2780/2781.
					case FastKeys.SendTextCommand:
						this.extDescription = CashDeskGlobalsStings.GetString(2768);
						this.description = CashDeskGlobalsStings.GetString(2767);
						break;
					case FastKeys.CancelCurrentTextCommand:
						this.extDescription = CashDeskGlobalsStings.GetString(2770);
						this.description = CashDeskGlobalsStings.GetString(2769);
						break;
					case FastKeys.FormatedTextCommand:
						this.extDescription = CashDeskGlobalsStings.GetString(2772);
						this.description = CashDeskGlobalsStings.GetString(2771);
						break;
					// _Print_ReceiptCommand is a different member from PrintReceiptCommand and
					// reads 2773 and 2774 instead of 2734 and 2735.
					case FastKeys._Print_ReceiptCommand:
						this.extDescription = CashDeskGlobalsStings.GetString(2774);
						this.description = CashDeskGlobalsStings.GetString(2773);
						break;
					case FastKeys.OptionLenghtStrokeCommand:
						this.extDescription = CashDeskGlobalsStings.GetString(2776);
						this.description = CashDeskGlobalsStings.GetString(2775);
						break;
					case FastKeys.CurrentExcingDataCommand:
						this.extDescription = CashDeskGlobalsStings.GetString(2779);
						this.description = CashDeskGlobalsStings.GetString(2778);
						break;
					case FastKeys.OpenCheckCustomMacroCommand:
						this.extDescription = CashDeskGlobalsStings.GetString(2781);
						this.description = CashDeskGlobalsStings.GetString(2780);
						break;
					// CheckClientAccount, ShowMediaReader and OpenInsuranceForm put extDescription
					// on the lower index: 2787/2788, 2789/2790 and 2791/2792.
					case FastKeys.CheckClientAccount:
						this.extDescription = CashDeskGlobalsStings.GetString(2787);
						this.description = CashDeskGlobalsStings.GetString(2788);
						break;
					case FastKeys.ShowMediaReader:
						this.extDescription = CashDeskGlobalsStings.GetString(2789);
						this.description = CashDeskGlobalsStings.GetString(2790);
						break;
					case FastKeys.OpenInsuranceForm:
						this.extDescription = CashDeskGlobalsStings.GetString(2791);
						this.description = CashDeskGlobalsStings.GetString(2792);
						break;
					// ChangesInRemPackageByCategory goes back to description on the lower index,
					// 2794 with 2795. The cases after it do the same, up to MobileBonusUsage at
					// 2802 and 2803.
					case FastKeys.ChangesInRemPackageByCategory:
						this.extDescription = CashDeskGlobalsStings.GetString(2795);
						this.description = CashDeskGlobalsStings.GetString(2794);
						break;
					case FastKeys.RemPackageByCategoryReturn:
						this.extDescription = CashDeskGlobalsStings.GetString(2797);
						this.description = CashDeskGlobalsStings.GetString(2796);
						break;
					case FastKeys.LastSaleDecline:
						this.extDescription = CashDeskGlobalsStings.GetString(2799);
						this.description = CashDeskGlobalsStings.GetString(2798);
						break;
					case FastKeys.ShowViewMobileBonus:
						this.extDescription = CashDeskGlobalsStings.GetString(2801);
						this.description = CashDeskGlobalsStings.GetString(2800);
						break;
					case FastKeys.MobileBonusUsage:
						this.extDescription = CashDeskGlobalsStings.GetString(2803);
						this.description = CashDeskGlobalsStings.GetString(2802);
						break;
					// SwitchToCatalogModeForDFK is the one case in this closing stretch with
					// extDescription on the lower index, 2806, and description on 2807.
					case FastKeys.SwitchToCatalogModeForDFK:
						this.extDescription = CashDeskGlobalsStings.GetString(2806);
						this.description = CashDeskGlobalsStings.GetString(2807);
						break;
					// The last search cases step by two from SearchFilterArticle's 2808/2809 to
					// SearchAccordingToSSC's 2816/2817, with description on the lower index each
					// time.
					case FastKeys.SearchFilterArticle:
						this.extDescription = CashDeskGlobalsStings.GetString(2809);
						this.description = CashDeskGlobalsStings.GetString(2808);
						break;
					case FastKeys.SearchAccordingToArticle:
						this.extDescription = CashDeskGlobalsStings.GetString(2811);
						this.description = CashDeskGlobalsStings.GetString(2810);
						break;
					case FastKeys.SearchAccordingToName:
						this.extDescription = CashDeskGlobalsStings.GetString(2813);
						this.description = CashDeskGlobalsStings.GetString(2812);
						break;
					case FastKeys.SearchAccordingToBarcode:
						this.extDescription = CashDeskGlobalsStings.GetString(2815);
						this.description = CashDeskGlobalsStings.GetString(2814);
						break;
					case FastKeys.SearchAccordingToSSC:
						this.extDescription = CashDeskGlobalsStings.GetString(2817);
						this.description = CashDeskGlobalsStings.GetString(2816);
						break;

					// Unknown is matched like any other member, reading description from 2818 and
					// extDescription from 2819, so its captions come from GetString. A value
					// outside every case is different: the switch leaves both fields at null.
					case FastKeys.Unknown:
						this.extDescription = CashDeskGlobalsStings.GetString(2819);
						this.description = CashDeskGlobalsStings.GetString(2818);
						break;
				}
			}

			/// <summary>
			/// Key is the only member that can change after construction. Reassigning it keeps
			/// FastKeyValue, Description and ExtDescription, because those follow the action. It
			/// recomputes ShortDescription from the new key.
			/// </summary>
			public Keys Key
			{
				// Returns the key stored most recently by the constructor or the setter. No lookup
				// happens here.
				get
				{
					return key;
				}
                // The setter accepts any Keys value, including Keys.None and modifier
                // combinations. It does no check against other FastKey objects, so two of them can
                // be bound to the same key unless other code prevents it. Assigning the value
                // already held still calls GetShortDescription again.
                set
                {
                    // key is written before GetShortDescription runs. If that call throws, Key
                    // already returns the new value while ShortDescription still holds the caption
                    // of the previous key.
                    key = value;
                    // The incoming value is passed directly, as in the constructor, so the stored
                    // caption comes from the same input that Key now returns.
                    shortDescription = GetShortDescription(value);
                }
			}

			/// <summary>
			/// There is no setter. A different action needs a new FastKey, which only code in the
			/// same assembly can construct.
			/// </summary>
			public FastKeys FastKeyValue
			{
				get
				{
					return fastKeyValue;
				}
			}

			/// <summary>
			/// Computed in the constructor from the key passed there, and again whenever Key is
			/// reassigned.
			/// </summary>
			public string ShortDescription
			{
				get
				{
					return shortDescription;
				}
			}
			
			/// <summary>
			/// Set once by the switch, and rebinding Key leaves it alone. It is null when the
			/// action matched no case.
			/// </summary>
			public string Description
			{
				get
				{
					return description;
				}
			}

			/// <summary>
			/// Follows the same rules as Description but comes from the other index of the case's
			/// pair. For UsePurseEscape and UsePurseEscapeCatalog it is the same text, because both
			/// read 2030.
			/// </summary>
			public string ExtDescription
			{
				get
				{
					return extDescription;
				}
			}			

			/// <summary>
			/// Changed only by the constructor and the Key setter, as is shortDescription. The
			/// other three fields are written only in the constructor.
			/// </summary>
			private Keys					key;
			/// <summary>
			/// Cached so that the ShortDescription getter does no work. It is recomputed only when
			/// Key is written, never on a read.
			/// </summary>
			private string					shortDescription;
			private string					description;
			/// <summary>
			/// Same lifetime as description, and its index comes from the same case as
			/// description's.
			/// </summary>
			private string					extDescription;
			/// <summary>
			/// Written once from the fastKey parameter and never reassigned. The switch reads the
			/// parameter, not this field, so the order of the assignments in the constructor does
			/// not affect the captions.
			/// </summary>
			private FastKeys				fastKeyValue;
		}
	}
}
