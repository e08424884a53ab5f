/*
 * Creates user sessions under a licence limit. The storage can be switched to deny new sessions,
 * and a limit of zero refuses every session. At the limit it either refuses or, when closing is
 * allowed, frees room by unregistering sessions that have been out of use.
 */
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Authentication;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SessionSupport
{
  internal class UserSessionStorageImplementation : UserSessionStorage
  {
    private int sessionsLimit;
    private bool isLicensesDeny;
    private bool canCloseSession;
    private int sessionOutOfUseLimit;


    public UserSessionStorageImplementation(int sessionsLimit, bool canCloseSession, int sessionOutOfUseLimit)
    {
      this.sessionsLimit = sessionsLimit;
      this.canCloseSession = canCloseSession;
      this.sessionOutOfUseLimit = sessionOutOfUseLimit;
    }


    /// <summary>
    /// Запретить создание новых лицензий.
    /// </summary>
    public void DenyLicences()
    {
      isLicensesDeny = true;
    }

    public void AllowLicenses()
    {
      isLicensesDeny = false;
    }

    /// <summary>
    /// Checks run in this order: the deny flag (LicensesDenyException), the zero limit, then the
    /// session count. For example, with a limit of 3, 3 open sessions and closing allowed, one
    /// session found out of use under sessionOutOfUseLimit is unregistered before the new one is
    /// made. If none qualifies, LicensesNotEnoughException is thrown.
    /// </summary>
    protected override UserSession CreateNewSession(int userIdentifier)
    {
      if (isLicensesDeny)
        throw new LicensesDenyException();
      if (sessionsLimit == 0)
        throw new LicensesNotEnoughException();
      if (SessionsCount >= sessionsLimit)
      {
        if (!canCloseSession)
          throw new LicensesNotEnoughException();

    // The loop stops only when SessionsCount falls below the limit, and it throws as soon as an
    // attempt finds no session to close.
    do
    { 
        if (TryGetOutOfUseSession(sessionOutOfUseLimit, out UserSession sessionToClose))
        {
          Unregister(sessionToClose);                    
        }
        else
          throw new LicensesNotEnoughException();
    }
      while (SessionsCount >= sessionsLimit) ;
      }


      return new UserSessionImplementation(userIdentifier);
    }


  }
}
