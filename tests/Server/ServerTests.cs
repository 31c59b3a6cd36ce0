/*
 * Starts the in-process server once for the "Server" collection, points the client's API access at
 * its address, and calls the client API methods directly. Login, arrival and transfer
 * registration, stock search filters and error propagation are each checked. All test classes in
 * the collection share one server and its data, so stock-changing tests compare before and after
 * values rather than fixed totals. Registration follows one order: get an initial slip, add
 * details under its RegistToken, then register with that token.
 */
using System;
using System.Linq;
using MelleLix.ZaikoSuite.DataModel.Authorization;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Server;
using Xunit;

namespace ZaikoSuite.Tests.Server
{
    /// <summary>
    /// サーバー代役をプロセス内で起動し、アプリのサーバー設定(SetWcfUrl)だけでそこへ向ける。
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        /// <summary>
        /// The fixture is built once before the first test of the collection, and the client is
        /// aimed at the server before any test runs.
        /// </summary>
        public ServerFixture()
        {
            ZaikoSuiteServer.Start(0);
            // The address is read only after Start, so the client uses whatever endpoint the
            // server ended up on.
            ZSAPIAccess.SetWcfUrl(ZaikoSuiteServer.Address);
        }

        /// <summary>
        /// Stop runs after the last test in the collection.
        /// </summary>
        public void Dispose() => ZaikoSuiteServer.Stop();
    }

    /// <summary>
    /// This definition binds the collection name to ServerFixture, so every [Collection("Server")]
    /// class shares one fixture and runs serially.
    /// </summary>
    [CollectionDefinition("Server")]
    public sealed class ServerCollection : ICollectionFixture<ServerFixture> { }

    [Collection("Server")]
    public class ZSAPIAccessServerTests
    {
        /// <summary>
        /// The request starts from an empty LoginStatus, and only the subscription, account,
        /// password and client version are filled in.
        /// </summary>
        private static LoginStatus LoginRequest(string password)
        {
            var login = LoginStatus.GetEmpty();
            login.Subscription.ID = "ZS0001";
            login.Account.ID.CodeValue = "user01";
            login.Account.Password = password;
            login.ClientProgramVersion = "Android_Ver.2.05";
            return login;
        }

        [Fact]
        public void Login3_ReturnsLoginStatusAndRefusesWrongPassword()
        {
            // A correct password returns a status whose warehouse is WH01, which later tests reuse
            // as the search warehouse.
            var login = ZSAPIAccess.Login3(LoginRequest("pass01"));
            Assert.Equal("WH01", login.Warehouse.Code.CodeValue);

            // Login3 は内側の RestApiException を投げ直す。ログイン画面は OriginalTypeName で判定する
            var ex = Assert.IsType<RestApiException>(Assert.ThrowsAny<Exception>(() => ZSAPIAccess.Login3(LoginRequest("wrong"))));
            // The server-side type survives only as a name, and this assertion checks that name.
            Assert.Equal(nameof(AuthorizationException), ex.OriginalTypeName);
        }

        [Fact]
        public void ArrivalMobileRegistration_RaisesStock()
        {
            var login = ZSAPIAccess.Login3(LoginRequest("pass01"));
            // The condition filters by the login warehouse and the exact barcode.
            var condition = new StockSearchCondition { Warehouse = login.Warehouse, ArticleBarcodeEqual = new ArticleBarcode("4901234567900") };
            // The local function searches again on each call, so before and after read live server
            // stock.
            decimal Existing() => ZSAPIAccess.Stock_Search(login, condition).Results.Sum(s => s.ExistingQuantity.Value);
            decimal before = Existing();

            // The initial slip carries the RegistToken that ties the following add and count calls
            // together.
            var slip = ZSAPIAccess.Arrival_ResultGetInitialSlip(login, ResultInputMethod.Mobile);
            var detail = new ResultSlipDetail { Quantity = 7 };
            detail.Article.Barcode.CodeValue = "4901234567900";
            detail.Location.LocationCode.CodeValue = "A-01-02";
            // Adding the detail and counting afterward both report one line for the token.
            Assert.Equal(1, ZSAPIAccess.Arrival_ResultAddDetail_Mobile2(login, slip, detail));
            Assert.Equal(1, ZSAPIAccess.Arrival_ResultDetailCount_Mobile(login, slip.RegistToken));

            // Registering with the token turns the staged line into a slip with a number.
            SlipNo slipNo = ZSAPIAccess.Arrival_ResultAdd_Mobile(login, slip.RegistToken);

            Assert.False(string.IsNullOrEmpty(slipNo.CodeValue));
            // Stock rises by exactly the 7 registered, for example from 20 to 27.
            Assert.Equal(before + 7, Existing());
        }

        [Fact]
        public void TransferMobileRegistration_EmptyChangedLocationOrStatusKeepsIt()
        {
            var login = ZSAPIAccess.Login3(LoginRequest("pass01"));
            // The search has no warehouse condition and filters status on the client side, summing
            // across all matching rows.
            decimal Stock(string barcode, string location, string status, string lot) => ZSAPIAccess.Stock_Search(login,
                    new StockSearchCondition { ArticleBarcodeEqual = new ArticleBarcode(barcode), LocationCodeEqual = new LocationCode(location), Lot1Equal = lot })
                .Results.Where(s => s.Status.Code.CodeValue == status).Sum(s => s.ExistingQuantity.Value);
            // Builds one detail line; an empty changed location or changed status is passed as ""
            // rather than left unset.
            TransferSlipDetail Detail(string barcode, string location, string status, string lot, string changedLocation, string changedStatus, int quantity)
            {
                var detail = new TransferSlipDetail { Lot = lot, Quantity = quantity };
                detail.Article.Barcode.CodeValue = barcode;
                detail.Location.LocationCode.CodeValue = location;
                detail.StockStatus.StockStatusCode.CodeValue = status;
                detail.ChangedLocation.LocationCode.CodeValue = changedLocation;
                detail.ChangedStockStatus.StockStatusCode.CodeValue = changedStatus;
                return detail;
            }
            // Balances before the transfer: article ...894 with lot L2501 at B-01-01 in statuses
            // 01 and 00, and article ...917 at both locations in status 00.
            decimal badBefore = Stock("4901234567894", "B-01-01", "01", "L2501"), goodBefore = Stock("4901234567894", "B-01-01", "00", "L2501");
            decimal fromBefore = Stock("4901234567917", "B-01-01", "00", ""), toBefore = Stock("4901234567917", "A-01-01", "00", "");

            var slip = ZSAPIAccess.Transfer_GetInitialSlip(login, ResultInputMethod.Mobile);
            // 在庫状態変更：振替先ロケーション空 → ロケーションはそのまま
            ZSAPIAccess.Transfer_ResultAddDetail_Mobile2(login, slip, Detail("4901234567894", "B-01-01", "01", "L2501", "", "00", 2));
            // ロケーション移動：振替先在庫状態空 → 在庫状態はそのまま
            ZSAPIAccess.Transfer_ResultAddDetail_Mobile2(login, slip, Detail("4901234567917", "B-01-01", "00", "", "A-01-01", "", 3));
            // Both lines are registered together under one token.
            ZSAPIAccess.Transfer_ResultAdd_Mobile(login, slip.RegistToken);

            // Two units move from status 01 to 00 while the location stays B-01-01.
            Assert.Equal((badBefore - 2, goodBefore + 2), (Stock("4901234567894", "B-01-01", "01", "L2501"), Stock("4901234567894", "B-01-01", "00", "L2501")));
            // Three units move from B-01-01 to A-01-01 while status 00 is kept.
            Assert.Equal((fromBefore - 3, toBefore + 3), (Stock("4901234567917", "B-01-01", "00", ""), Stock("4901234567917", "A-01-01", "00", "")));
            // No stock row across the whole search may have an empty location code.
            Assert.DoesNotContain(ZSAPIAccess.Stock_Search(login, new StockSearchCondition()).Results, s => s.Location.Code.CodeValue == "");
        }

        [Fact]
        public void StockSearch_FiltersByArticleNameCategoryLotRangesAndStockStatus()
        {
            var login = ZSAPIAccess.Login3(LoginRequest("pass01"));
            // A partial name match must find rows, and every one of them must belong to PEN-001.
            var byName = ZSAPIAccess.Stock_Search(login, new StockSearchCondition { ArticleName = "ボールペン", ArticleNameWordType = InputWordType.PartialMatch }).Results;
            Assert.NotEmpty(byName);
            Assert.All(byName, s => Assert.Equal("PEN-001", s.Article.ArticleCode.CodeValue));

            // Category "02" and status "01" together must narrow the results to NOTE-A4 rows in
            // status 01, including B-01-01.
            var byCategoryAndStatus = ZSAPIAccess.Stock_Search(login, new StockSearchCondition
            {
                ArticleCategory = new ArticleCategory { Code = new Code("02") },
                StockStatus = new StockStatus { StockStatusCode = new StockStatusCode("01") },
            }).Results;
            Assert.Contains(byCategoryAndStatus, s => s.Location.Code.CodeValue == "B-01-01");
            Assert.All(byCategoryAndStatus, s => Assert.Equal(("NOTE-A4", "01"), (s.Article.ArticleCode.CodeValue, s.Status.Code.CodeValue)));

            // Lot1 has both bounds; Lot2 has only a lower bound.
            var byLots = ZSAPIAccess.Stock_Search(login, new StockSearchCondition { Lot1Start = "L2501", Lot1End = "L2502", Lot2Start = "2027" }).Results;
            Assert.Contains(byLots, s => s.Article.ArticleCode.CodeValue == "ERASER-01" && s.Lot == "L2502");
            // The bounds are checked ordinally and inclusively, so "L2502" passes and "L2503"
            // fails, because it compares greater than "L2502".
            Assert.All(byLots, s => Assert.True(string.CompareOrdinal(s.Lot, "L2501") >= 0 && string.CompareOrdinal(s.Lot, "L2502") <= 0
                && string.CompareOrdinal(s.Lot2, "2027") >= 0));
        }

        [Fact]
        public void ServerError_ReachesClientAsMobileResultException()
        {
            var login = ZSAPIAccess.Login3(LoginRequest("pass01"));

            // 戻り値のある API と戻り値のない API の両方で、ページが見る内側の OriginalTypeName になる
            var ex = Assert.Throws<RestApiException>(() => ZSAPIAccess.Arrival_ResultAdd_Mobile(login, "unknown-token"));
            // If the inner exception is not a RestApiException, `as` gives null and the assertion
            // fails.
            Assert.Equal(nameof(MobileResultException), (ex.InnerException as RestApiException)?.OriginalTypeName);
            var header = new ArrivalResultSlip { RegistToken = "unknown-token" };
            // The same check is repeated for an API that returns nothing.
            var voidEx = Assert.Throws<RestApiException>(() => ZSAPIAccess.Arrival_ResultRemoveDetail_Mobile(login, header, new ResultSlipDetail()));
            Assert.Equal(nameof(MobileResultException), (voidEx.InnerException as RestApiException)?.OriginalTypeName);
        }
    }
}
