using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using FirebirdSql.Data.FirebirdClient;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Host;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities;
using QuaneRen.Tests.Firebird;
using Xunit;

namespace QuaneRen.Tests.InvoiceWebEditor
{
	/// <summary>
	/// WebGate on the cash desk example's database with programs/InvoiceWebEditor/InvoiceWebEditor.sql (its port
	/// moved to a free one), the invoice editor back end (AECA3437) active as the scripts leave it.
	/// </summary>
	public class InvoiceGateFixture : IDisposable
	{
		public readonly Hashtable Params;
		public readonly WebGateHost Host;

		public InvoiceGateFixture()
		{
			Params = FirebirdTestDb.Params(FirebirdTestDb.Create("invoice",
				"programs/CashDeskExample/CashDeskExample.sql", "programs/InvoiceWebEditor/InvoiceWebEditor.sql"));
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Execute("update WEBGATECFG set CFGVALUE = '" + port + "' where CFGKEY = 'Port'");

			if (!FileSettings.IsInitialized)
				FileSettings.Init(Path.Combine(Path.GetTempPath(), "quaneren-tests-settings.xml"));
			foreach (string key in new[] { DBConst.dbType, DBConst.srvLocation, DBConst.dbName, DBConst.login, DBConst.psw })
				FileSettings.SetParameter(key, (string)Params[key]);

			Host = WebGateHost.Start(Params);
		}

		public FbConnection Open()
		{
			FbConnection connection = new FbConnection(string.Format("DataSource={0};Database={1};User={2};Password={3};Charset=UTF8",
				Params[DBConst.srvLocation], Params[DBConst.dbName], Params[DBConst.login], Params[DBConst.psw]));
			connection.Open();
			return connection;
		}

		public object Execute(string sql)
		{
			using (FbConnection connection = Open())
			using (FbCommand command = new FbCommand(sql, connection))
				return command.ExecuteScalar();
		}

		public void Dispose()
		{
			Host.Stop();
			new MPBaseMediator().DeleteDatabase(Params);
		}
	}

	public class InvoiceWebEditorTests : IClassFixture<InvoiceGateFixture>
	{
		private readonly InvoiceGateFixture gate;
		private readonly HttpDataAccess data;

		public InvoiceWebEditorTests(InvoiceGateFixture fixture)
		{
			gate = fixture;
			// as the site's ServicesFactory builds it from its settings
			data = new HttpDataAccess("127.0.0.1", gate.Host.Port, 30000, "InvoiceWebEditor");
		}

		/// <summary>
		/// The tray's path: the sales area with its address, the root group and its sub-group, an article of one pack
		/// and one of two packs, the basket priced with the discount card, then saved and read back.
		/// </summary>
		[Fact]
		public void AnInvoiceOfTwoArticlesIsPricedSavedAndReadBack()
		{
			SalesArea shop = data.GetSalesAreas()[0];
			Assert.Equal("Shop", shop.Name);
			Assert.Equal("1 Main Street", shop.Address);

			GroupsContainer groups = new GroupsContainer(data.GetGroups().ToArray());
			Group food = groups.RootGroups[0];
			Group dairy = groups.GetSubgroups(food)[0];
			Assert.Equal("Dairy", dairy.Name);

			List<ExtendedArticleBase> foodArticles = data.GetExtendedArticleBases(shop, data.GetGroupArticles(shop, food));
			StockArticlePack bread = foodArticles[0].DefaultPack;
			Assert.Equal("Bread", bread.Name);
			Assert.False(foodArticles[0].HasSeveralPacks);
			Assert.Equal(40, bread.Quantity.Amount);

			List<ExtendedArticleBase> dairyArticles = data.GetExtendedArticleBases(shop, data.GetGroupArticles(shop, dairy));
			Assert.True(dairyArticles[0].HasSeveralPacks);
			StockArticlePack milkLitre = data.GetStockArticlePacks(shop, dairyArticles[0])[1];
			Assert.Equal("Milk 1 l", milkLitre.PackName);

			Basket basket = new Basket();
			Quantity two, one;
			Assert.True(QuantityHelper.TrySetQunatity(bread, 2, out two));
			Assert.True(QuantityHelper.TrySetQunatity(milkLitre, 1, out one));
			basket.AddArticlePack(bread, two);
			basket.AddArticlePack(milkLitre, one);

			DiscountCard card;
			Assert.True(data.TryGetCard(1, out card));
			List<EstimatedArticlePack> estimated;
			Dictionary<CapturedArticlePack, string> notEstimated;
			Assert.True(data.EstimateCapturedArticles(shop, basket.CapturedArticlePacks, card, out estimated, out notEstimated));
			EstimatedBasket priced = new EstimatedBasket(estimated);
			Assert.Equal(new Money(14500), priced.AccuratePrice);
			Assert.Equal(new Money(725), priced.DiscountValue);
			Assert.Equal(new Money(13775), priced.EstimatedPrice);

			string checkId;
			int resultCode;
			Assert.True(data.SaveReceipt(shop, basket.CapturedArticlePacks, "1111", card, out checkId, out resultCode));
			Assert.Equal(0, resultCode);

			List<string> items = new List<string>();
			using (FbConnection connection = gate.Open())
			using (FbCommand command = new FbCommand("select i.PACKID, i.QUANTITY, i.PACKPRICE, v.DCARDID from WGINVOICEITEM i " +
				"join WGINVOICE v on v.INVOICEID = i.INVOICEID where i.INVOICEID = " + int.Parse(checkId) + " order by i.ITEMNUM", connection))
			using (FbDataReader reader = command.ExecuteReader())
				while (reader.Read())
					items.Add(string.Format("{0} x{1:0} at {2:0} card {3}", reader[0], reader[1], reader[2], reader[3]));
			Assert.Equal(new[] { "1 x2 at 4500 card 1", "5 x1 at 5500 card 1" }, items);
		}

		/// <summary>
		/// An unknown card is not found, and a wrong cashier password gets code 13 (the site's
		/// "Неверный пароль кассира") with nothing saved.
		/// </summary>
		[Fact]
		public void AnUnknownCardAndAWrongPasswordAreRefused()
		{
			SalesArea shop = data.GetSalesAreas()[0];
			DiscountCard card;
			Assert.False(data.TryGetCard(99, out card));

			Group food = new GroupsContainer(data.GetGroups().ToArray()).RootGroups[0];
			StockArticlePack bread = data.GetExtendedArticleBases(shop, data.GetGroupArticles(shop, food))[0].DefaultPack;
			Basket basket = new Basket();
			basket.AddArticlePack(bread, new Quantity(1));
			int before = Convert.ToInt32(gate.Execute("select count(*) from WGINVOICE"));

			string checkId;
			int resultCode;
			Assert.False(data.SaveReceipt(shop, basket.CapturedArticlePacks, "0000", null, out checkId, out resultCode));
			Assert.Equal(13, resultCode);
			Assert.Null(checkId);
			Assert.Equal(before, Convert.ToInt32(gate.Execute("select count(*) from WGINVOICE")));
		}

		/// <summary>A save that gets no answer (nothing on the port) is refused with code -1, the site's unknown error.</summary>
		[Fact]
		public void ASaveWithNoAnswerIsRefused()
		{
			SalesArea shop = data.GetSalesAreas()[0];
			Group food = new GroupsContainer(data.GetGroups().ToArray()).RootGroups[0];
			Basket basket = new Basket();
			basket.AddArticlePack(data.GetExtendedArticleBases(shop, data.GetGroupArticles(shop, food))[0].DefaultPack, new Quantity(1));
			HttpDataAccess noGate = new HttpDataAccess("127.0.0.1", QuaneRen.Tests.WebSites.WebSite.FreePort(), 3000, "InvoiceWebEditor");
			string checkId;
			int resultCode;
			Assert.False(noGate.SaveReceipt(shop, basket.CapturedArticlePacks, "1111", null, out checkId, out resultCode));
			Assert.Equal(-1, resultCode);
		}
	}
}
