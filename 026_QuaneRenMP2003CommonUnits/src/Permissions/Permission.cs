namespace QuaneRen.MP2003.CommonUnits.Permissions
{
	/// <summary>
	/// One right that a permission checker grants or refuses. Id identifies the right (for cashier
	/// rights it is the CashierPermissions value); shift tells the kind (browse, edit, delete).
	/// </summary>
	public class Permission
	{
		int id;
		int shift;
		string name;
		string permissionObjectName;
		string description;

		public Permission(int id, int shift, string name, string permissionObjectName, string description)
		{
			this.id = id;
			this.shift = shift;
			this.name = name;
			this.permissionObjectName = permissionObjectName;
			this.description = description;
		}

		public int Id
		{
			get { return id; }
		}

		public int Shift
		{
			get { return shift; }
		}

		public string Name
		{
			get { return name; }
		}

		public string PermissionObjectName
		{
			get { return permissionObjectName; }
		}

		public string Description
		{
			get { return description; }
		}
	}
}
