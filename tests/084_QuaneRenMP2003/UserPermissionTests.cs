using QuaneRen.MP2003.Globals;
using Xunit;
using Permission = QuaneRen.MP2003.Globals.UserPermission.Permission;
using PermissionObject = QuaneRen.MP2003.Globals.UserPermission.PermissionObject;

namespace QuaneRen.Tests.MP2003Globals
{
	public class UserPermissionTests
	{
		[Fact]
		public void DocumentRightsAreListedOnlyForDocumentObjects()
		{
			Assert.True(UserPermission.IsPermissionSupported(PermissionObject.Invoice, Permission.CloseDocument));
			Assert.True(UserPermission.IsPermissionSupported(PermissionObject.AccessInvoiceDocument, Permission.Create));
			Assert.False(UserPermission.IsPermissionSupported(PermissionObject.Firm, Permission.CloseDocument));
			Assert.False(UserPermission.IsPermissionSupported(PermissionObject.Invoice, Permission.Create | Permission.Modify));
		}

		[Fact]
		public void CreatingNeedsModifyAndBrowse()
		{
			Assert.Equal(new Permission[] { Permission.Modify, Permission.Browse },
				UserPermission.GetRequiredPermissions(PermissionObject.Invoice, Permission.Create));
			Assert.Equal(new Permission[] { Permission.Browse },
				UserPermission.GetRequiredPermissions(PermissionObject.Invoice, Permission.Modify));
			Assert.Empty(UserPermission.GetRequiredPermissions(PermissionObject.Invoice, Permission.Browse));
		}

		[Fact]
		public void ObjectsAndRightsHaveTheirNames()
		{
			Assert.False(string.IsNullOrEmpty(UserPermission.GetObjectName(PermissionObject.Invoice)));
			Assert.NotEqual(UserPermission.GetPermissionName(Permission.Create), UserPermission.GetPermissionName(Permission.Delete));
			MPException ex = Assert.Throws<MPException>(() => UserPermission.GetObjectName((PermissionObject)1004));
			Assert.Contains("1004", ex.Message);
		}
	}
}
