namespace QuaneRen.MP2003.CommonUnits.Permissions
{
	/// <summary>
	/// Разрешает всё: проверка прав служебной (административной) сессии кассы.
	/// </summary>
	public class AllowAllPermissionChecker : IPermissionChecker
	{
		public bool Check(Permission permission)
		{
			return true;
		}

		public void DemandPermission(Permission permission)
		{
		}
	}
}
