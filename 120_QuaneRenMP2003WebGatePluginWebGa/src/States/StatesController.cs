/*
 * Keeps a session's states in a fixed nesting: a common state created once by Initialize, an
 * optional table view state on top of it, and an optional order edit state on top of the table
 * view. Each Enter and Exit method first checks the whole arrangement and throws StateException on
 * any mismatch, and each getter throws when its state is absent. Callers must go inward in order
 * and come out in reverse, and Dispose does the reverse for them.
 */
using System;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SessionSupport;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.States
{
  // Класс призван обеспечить корректную с точки зрения логики работы состояний.
  // Корректным считается: CommonState всегда существует, пока существует
  // объект класса, TableViewState существует либо независимо, либо
  // с независимым или зависимым от него OrderEditState.
  internal class StatesController : IDisposable
  {
    #region Поля

    private CommonState commonState;
    private TableViewState tableViewState;
    private OrderEditState orderEditState;

    private int sAreaId;
    private UserSessionImplementation userSession;

    #endregion Поля


    #region Конструктор

    public StatesController()
    {
    }

    #endregion Конструктор


    #region Методы

    public void Initialize(int sAreaId, UserSessionImplementation userSession)
    {
      // Initialize may run only once, because a second call finds commonState already set and
      // fails.
      if (commonState != null)
        throw new StateException();

      if (userSession == null)
        throw new ArgumentNullException(nameof(userSession));

      this.sAreaId = sAreaId;
      this.userSession = userSession;

      commonState = new CommonState(userSession);
    }

    public CommonState GetCommonState()
    {
      if (commonState == null)
        throw new StateException();

      return commonState;
    }

    public TableViewState GetTableViewState()
    {
      if (tableViewState == null)
        throw new StateException();

      return tableViewState;
    }

    public OrderEditState GetOrderEditState()
    {
      if (orderEditState == null)
        throw new StateException();

      return orderEditState;
    }

    public void EnterTableViewState(int hallId, int tableId, IDbAccessContext context)
    {
      if (context == null)
        throw new ArgumentNullException(nameof(context));

      // Requires the common state and no inner state, so a second table view cannot replace the
      // first without exiting it.
      if (commonState == null || tableViewState != null || orderEditState != null)
        throw new StateException();

      tableViewState = new TableViewState(hallId, tableId, userSession, context);
    }

    public void ExitTableViewState()
    {
      if (commonState == null || tableViewState == null || orderEditState != null)
        throw new StateException();

      // The state is disposed before the field is cleared, and from then on GetTableViewState
      // throws.
      tableViewState.Dispose();
      tableViewState = null;
    }

    /// <exception cref="QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SupportEntities.PrintException">
    /// В случае сбоя печати проводки документа, с которым был создан объект состояния.
    /// </exception>
    public void EnterOrderEditState(int orderNumber)
    {
      if (commonState == null || tableViewState == null || orderEditState != null)
        throw new StateException();

      try
      {
        // The new order edit state takes its hall and table from the current table view. If its
        // constructor throws, orderEditState stays null and the controller remains in table view.
        orderEditState = new OrderEditState(tableViewState.HallId, tableViewState.TableId, orderNumber, userSession);
      }
      catch (SupportEntities.PrintException)
      {
        throw;
      }
    }

    public void EnterOrderCreateState(bool needToExitToHallViewState)
    {
      if (commonState == null || tableViewState == null || orderEditState != null)
        throw new StateException();

      try
      {
        orderEditState = new OrderEditState(tableViewState.HallId, tableViewState.TableId, userSession);
      }
      catch (SupportEntities.PermissionException)
      {
        // When needToExitToHallViewState is set, a permission failure also leaves the table view,
        // leaving only the common state. The exception is rethrown either way.
        if (needToExitToHallViewState)
          ExitTableViewState();
        throw;
      }
    }

    public void ExitOrderEditState()
    {
      if (commonState == null || tableViewState == null || orderEditState == null)
        throw new StateException();

      orderEditState.Dispose();
      orderEditState = null;
    }

    public void Dispose()
    {
      // Inner states must go first, because ExitTableViewState throws while an order edit state
      // still exists.
      if (orderEditState != null)
        ExitOrderEditState();
      if (tableViewState != null)
        ExitTableViewState();
      if (commonState != null)
      {
        commonState.Dispose();
        commonState = null;
      }
    }

    #endregion Методы
  }
}
