/*
 * Describes a user session: the current user, opening and closing, and permission queries against
 * documents, document types, permission objects, firms and SArea.
 */
using System;
using static QuaneRen.MP2003.Globals.UserPermission;
using QuaneRen.MP2003.Documents.Domain;
using QuaneRen.MP2003.Globals;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.Documents.Services
{
	public interface ISession
	{
		/// <summary>
		/// Raised when the session closes, so subscribers can let go of anything tied to it.
		/// </summary>
		event EventHandler SessionClosed;
		User CurUser { get; }
		void Close();
		bool IsOpened { get; }

		/// <summary>
		/// Each CheckPermission overload returns whether the permission is held.
		/// </summary>
		bool CheckPermission(Document document, Permission permission);

		bool CheckPermission(DocumentType documentType, Permission permission);

		bool CheckPermission(PermissionObject permissionObject, Permission permission);

		bool CheckPermission(Firm firm, PermissionObject permissionObject, Permission permission);

		bool CheckPermission(SArea sarea, PermissionObject permissionObject, Permission permission);

		/// <summary>
		/// Each DemandPermission overload matches a CheckPermission overload but returns nothing,
		/// so a missing permission cannot be reported through a return value.
		/// </summary>
		void DemandPermission(Document document, Permission permission);

		void DemandPermission(DocumentType documentType, Permission permission);

		void DemandPermission(PermissionObject permissionObject, Permission permission);

		void DemandPermission(Firm firm, PermissionObject permissionObject, Permission permission);

		void DemandPermission(SArea sarea, PermissionObject permissionObject, Permission permission);
	}
}
