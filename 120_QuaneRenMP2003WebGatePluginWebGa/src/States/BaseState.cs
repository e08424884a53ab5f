/*
 * Base for the session's states. It holds the user session given at construction and exposes its
 * identifiers, cashier, restaurant service executor and profile id to subclasses as read-only
 * properties, along with a permission check. Each property reads the session on every access, so
 * values follow the session rather than a snapshot. Dispose runs the subclass's ProceedDispose, so
 * each state frees its own resources.
 */
using System;

using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SessionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SupportEntities;
using PermissionException = QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SupportEntities.PermissionException;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.States
{
  internal abstract class BaseState : IDisposable
  {
    #region Поля

    private UserSessionImplementation userSession;

    #endregion Поля


    #region Конструктор

    public BaseState(UserSessionImplementation userSession)
    {
      // A null session is rejected here so that every property and CheckPermission can use it
      // without further checks.
      if (userSession == null)
        throw new ArgumentNullException(nameof(userSession));

      this.userSession = userSession;
    }

    #endregion Конструктор


    #region Методы


    protected void CheckPermission(CashierPermissions permissionId)
    {
      // Throws PermissionException when the session's permissions are disabled as a whole or when
      // the requested permission is not set. Passing only one of these tests is not enough.
      if (userSession.Permisions.Disabled || !userSession.Permisions.Permissions[permissionId])
        throw new PermissionException(CultureStrings.NotEnoughtPermisions);
    }

    #endregion Методы


    #region Свойства

    protected int SAreaId
    {
      get { return userSession.SAreaId; }
    }

    protected int CashDeskId
    {
      get { return userSession.CashDeskId; }
    }

    protected int CashierId
    {
      get { return userSession.CashierId; }
    }

    protected string CashierName
    {
      get { return userSession.CashierName; }
    }

    protected RestaurantServiceSupport.RestaurantServiceExecutor RestaurantServiceExecutor
    {
      get
      {
        return userSession.RestaurantServiceExecutor;
      }
    }

    protected int SessionId
    {
      get { return userSession.SessionId; }
    }

    protected int WorkDayId
    {
      get { return userSession.WorkDayId; }
    }

    protected SystemType SystemTypeValue
    {
      // Fixed to Cashdesk for every state, whatever the session holds.
      get { return SystemType.Cashdesk; }
    }

    protected int ProfileId
    {
      get { return userSession.ProfileHelper.ProfileId; }
    }

    #endregion Свойства


    #region IDisposable Members

    public void Dispose()
    {
      ProceedDispose();
    }
    #endregion IDisposable Members

    protected abstract void ProceedDispose();
  }
}
