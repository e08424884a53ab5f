/*
 * Thin wrapper around the restaurant online service proxy that turns an exception from a proxy
 * call into a RestaurantServiceException carrying a localized message, with the original kept as
 * the inner exception. Each method forwards its arguments unchanged and returns the proxy's result
 * as is. SaveOrder is the one member without the try/catch, so exceptions from it reach the caller
 * as thrown.
 */
using System;
using System.Collections.Generic;

using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineServices;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.RestaurantServiceSupport {
    internal class RestaurantServiceExecutor {
        private RestaurantOnlineService restaurantServiceProxy;

        /// <summary>
        /// A null proxy is rejected here, so every later call can rely on the field being set.
        /// </summary>
        public RestaurantServiceExecutor(RestaurantOnlineService restaurantServiceProxy) {
            if(restaurantServiceProxy == null) {
                throw new ArgumentNullException("restaurantServiceProxy");
            }

            this.restaurantServiceProxy = restaurantServiceProxy;
        }

        public void ReleaseBlock(int cashDeskId, int hallId, int placeId) {
            try {
                restaurantServiceProxy.ReleaseBlock(cashDeskId, hallId, placeId);
            } catch(Exception e) {
                throw new RestaurantServiceException(CultureStrings.RestaurantServiceProxyInteractError, e);
            }
        }

        /// <summary>
        /// The result is passed through unchecked; TableViewState.DeleteOrder tests it for null
        /// itself.
        /// </summary>
        public Order GetOrder(int cashDeskId, int hallId, int placeId, int orderNumber) {
            try {
                return restaurantServiceProxy.GetOrder(cashDeskId, hallId, placeId, orderNumber);
            } catch(Exception e) {
                throw new RestaurantServiceException(CultureStrings.RestaurantServiceProxyInteractError, e);
            }
        }

        public Order[] GetOrders(int cashDeskId, int hallId, int placeId) {
            try {
                return restaurantServiceProxy.GetOrders(cashDeskId, hallId, placeId);
            } catch(Exception e) {
                throw new RestaurantServiceException(CultureStrings.RestaurantServiceProxyInteractError, e);
            }
        }

        public Dictionary<int, PlaceStatus> GetPlacesStatus(int cashDeskId, int hallId) {
            try {
                return restaurantServiceProxy.GetPlacesStatus(cashDeskId, hallId);
            } catch(Exception e) {
                throw new RestaurantServiceException(CultureStrings.RestaurantServiceProxyInteractError, e);
            }
        }

        /// <summary>
        /// The null check sits outside the try, so a missing order surfaces as
        /// ArgumentNullException rather than being wrapped.
        /// </summary>
        public void DeleteOrder(int cashDeskId, Order order) {
            if(order == null)
                throw new ArgumentNullException("order");

            try {
                restaurantServiceProxy.DeleteOrder(cashDeskId, order);
            } catch(Exception e) {
                throw new RestaurantServiceException(CultureStrings.RestaurantServiceProxyInteractError, e);
            }
        }

        /// <summary>
        /// Passes releaseBlock on to the proxy and returns its int result, with no exception
        /// wrapping.
        /// </summary>
        public int SaveOrder(int cashDeskId, Order order, bool releaseBlock) {
            return restaurantServiceProxy.SaveOrder(cashDeskId, order, releaseBlock);
        }
    }
}
