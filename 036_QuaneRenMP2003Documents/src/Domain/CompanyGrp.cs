/*
 * Represents a company group built from a COMPANYGRP row. It exposes the group's id and name, a
 * parent loaded on first access, lists of root and child groups, and the companies linked to the
 * group. Static Find reads a row through CompanyGrpGateway. When that row has a parent, Find walks
 * the parent chain with IsTreeAlive, so a group whose ancestors do not resolve up to a root is
 * reported as absent; Load and IsAlive are built on Find. List methods turn rows into objects
 * through ToGrp without that chain check. Most public members log an exception with the current
 * user's id and rethrow it unchanged, and equality and hashing depend only on the group id.
 */
using System;
using System.Collections;
using QuaneRen.Globals;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Domain {
    /// <summary>
    /// Класс Группа компаний
    /// </summary>
    public class CompanyGrp : SessionContextObject {
        #region Поля
        private int grpID;
        /// <summary>
        /// Null means the row had no parent, which marks a root group.
        /// </summary>
        private int? parentGrpId = null;
        private CompanyGrp parentGrp;
        private string grpName;
        /// <summary>
        /// Set only after a successful parent load, so a failed load is tried again on the next
        /// access.
        /// </summary>
        private bool parentGrpLoaded = false;
        #endregion

        /// <summary>
        /// Only the parent's id is copied here; the parent object is resolved later by ParentGrp.
        /// </summary>
        internal CompanyGrp(CompanyDataSet.COMPANYGRPRow row, Session session): base(session) {
            grpID = row.COMPANYGRPID;
            if (!row.IsPARENTCOMPANYGRPIDNull()) {
                parentGrpId = row.PARENTCOMPANYGRPID;
            }
            grpName = row.COMPANYGRPNAME;
        }

        #region Статические методы

        /// <summary>
        /// Найти и загрузить группу с заданным ID
        /// </summary>
        public static CompanyGrp Load(
            int grpID,
            Session session) {
            // Unlike Find, a missing or unreachable group becomes a NotFoundException. That
            // exception is caught by the handler below, logged as a warning and rethrown, so the
            // caller still receives it.
            try {
                CompanyGrp result = Find(grpID, session);
                if (result == null) {
                    throw new NotFoundException(
                        string.Format(CultureStrings.CompanyGrpNotAlive, grpID));
                }
                return result;
            }
            catch(NotFoundException e){
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.WCF_CannotLoadObject, session.CurUser.UserID));
                throw;
            } catch (PermissionException e) {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.WCF_CannotLoadObject, session.CurUser.UserID));
                throw;
            } catch (Exception e) {
                Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.WCF_InternalError, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Returns null in two cases: when no row exists for grpID, or when the row's parent chain
        /// does not reach a root. Other failures are logged and rethrown.
        /// </summary>
        public static CompanyGrp Find(
            int grpID,
            Session session) {
            try {
                if (session == null) {
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);
                }

                CompanyGrpGateway gateway = new CompanyGrpGateway(session.DataProvider);
                CompanyDataSet.COMPANYGRPDataTable dt = new CompanyDataSet.COMPANYGRPDataTable();
                gateway.LoadGrp(grpID, dt);
                if (dt.Rows.Count == 0) {
                    return null;
                }
                // Only the first returned row is used.
                CompanyDataSet.COMPANYGRPRow row = dt[0];
                if (!row.IsPARENTCOMPANYGRPIDNull()) {
                    // The check starts at the parent, not at this group. For example, group 5 with
                    // parent 3 checks 3, then 3's parent, and so on up to a row with no parent.
                    if (!IsTreeAlive(row.PARENTCOMPANYGRPID, session)) {
                        return null;
                    }
                }
                return new CompanyGrp(row, session);
            }
            catch (PermissionException e) {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.WCF_CannotLoadObject, session.CurUser.UserID));
                throw;
            } catch (Exception e) {
                Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.WCF_InternalError, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Доступна ли пользователю группа с заданным ID.
        /// Доступ регулируется деревом компаний
        /// </summary>
        public static bool IsAlive(int grpID, Session session) {
            // True exactly when Find returns an object. Exceptions from Find, such as the cycle
            // error from IsTreeAlive, propagate instead of yielding false.
            CompanyGrp result = Find(grpID, session);
            return result != null;
        }

        #endregion

        #region Свойства

        public int GrpID {
            get { return grpID; }
        }

        /// <summary>
        /// Родительская группа (null для корневой группы); загружается при первом обращении
        /// </summary>
        public CompanyGrp ParentGrp {
            get {
                try {
                    // For a root group parentGrpId is empty and parentGrp was never set, so null
                    // is returned. After one successful load the cached object is returned without
                    // another query.
                    if (parentGrpLoaded || !parentGrpId.HasValue) {
                        return parentGrp;
                    }
                    // Load throws NotFoundException when the parent is gone or its own chain is
                    // broken. parentGrpLoaded then stays false, and the exception is logged by
                    // Load and again below.
                    parentGrp = CompanyGrp.Load(parentGrpId.Value, Session);
                    parentGrpLoaded = true;
                    return parentGrp;
                }
                catch (NotFoundException e) {
                    Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.WCF_CannotLoadObject, Session.CurUser.UserID));
                    throw;
                } catch (PermissionException e) {
                    Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.WCF_CannotLoadObject, Session.CurUser.UserID));
                    throw;
                } catch (Exception e) {
                    Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.WCF_InternalError, Session.CurUser.UserID));
                    throw;
                }
            }
        }

        public string GrpName {
            get { return grpName; }
        }

        #endregion

        #region Списки корневых и дочерних групп

        /// <summary>
        /// Список корневых групп 
        /// </summary>
        public static CompanyGrp[] LoadRootGrpList(
            Session session) {
            try {
                if (session == null) {
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);
                }
                CompanyGrpGateway gateway = new CompanyGrpGateway(session.DataProvider);
                CompanyDataSet.COMPANYGRPDataTable dt = new CompanyDataSet.COMPANYGRPDataTable();
                // Root rows are converted directly; they have no parent, so no chain check
                // applies.
                gateway.LoadRootGrp(dt);
                return ToGrp(dt, session);

            }
            catch (NotFoundException e) {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.WCF_CannotLoadObject, session.CurUser.UserID));
                throw;
            } catch (PermissionException e) {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.WCF_CannotLoadObject, session.CurUser.UserID));
                throw;
            } catch (Exception e) {
                Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.WCF_InternalError, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Children are selected by this group's GrpID, but the gateway and the new objects use the
        /// session argument rather than this object's Session. Child rows are not passed through
        /// IsTreeAlive.
        /// </summary>
        public CompanyGrp[] LoadChildGrpList(Session session) {
            try {
                if (session == null) {
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);
                }
                CompanyGrpGateway gateway = new CompanyGrpGateway(session.DataProvider);
                CompanyDataSet.COMPANYGRPDataTable dt = new CompanyDataSet.COMPANYGRPDataTable();
                gateway.LoadChildGrp(GrpID, dt);
                return ToGrp(dt, session);
            }
            catch (NotFoundException e) {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.WCF_CannotLoadObject, session.CurUser.UserID));
                throw;
            } catch (PermissionException e) {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.WCF_CannotLoadObject, session.CurUser.UserID));
                throw;
            } catch (Exception e) {
                Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.WCF_InternalError, session.CurUser.UserID));
                throw;
            }
        }
        #endregion

        #region Переопределение ==, !=, Equals, GetHashCode

        /// <summary>
        /// Two groups are equal when they have the same runtime type and the same GrpID; name and
        /// parent are ignored. Because the type check is exact, an instance of a derived type never
        /// equals a plain CompanyGrp.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            }
            if (this.GetType() != obj.GetType()) {
                return false;
            }
            CompanyGrp compare_grp = (CompanyGrp)obj;
            if (this.GrpID != compare_grp.GrpID) {
                return false;
            }
            return true;
        }

        public static bool operator ==(CompanyGrp obj1, CompanyGrp obj2) {
            // Static object.Equals returns true for two nulls and false when only one side is
            // null. Otherwise it calls the override above, so this operator does not recurse into
            // itself.
            return Equals(obj1, obj2);
        }

        public static bool operator !=(CompanyGrp obj1, CompanyGrp obj2) {
            return !(obj1 == obj2);
        }

        public override int GetHashCode() {
            // Uses only GrpID, matching Equals, so equal groups hash alike.
            return GrpID.GetHashCode();
        }

        #endregion

        #region Методы для нужд других классов

        /// <summary>
        /// Uses this object's own Session. Returns one Company per row in the order the gateway
        /// filled the table, or an empty array when there are none.
        /// </summary>
        public Company[] LoadAliveCompanies() {
            try {
                CompanyDataSet.COMPANYDataTable dt = new CompanyDataSet.COMPANYDataTable();
                CompanyGrpGateway gateway = new CompanyGrpGateway(Session.DataProvider);
                gateway.LoadGrpAliveCompany(GrpID, dt);
                Company[] res = new Company[dt.Rows.Count];
                for (int i = 0; i < res.Length; i++) {
                    res[i] = new Company(dt[i], Session);
                }
                return res;
            }
            catch (NotFoundException e) {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.WCF_CannotLoadObject, Session.CurUser.UserID));
                throw;
            } catch (PermissionException e) {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.WCF_CannotLoadObject, Session.CurUser.UserID));
                throw;
            } catch (Exception e) {
                Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.WCF_InternalError, Session.CurUser.UserID));
                throw;
            }
        }

        #endregion

        /// <summary>
        /// Builds one CompanyGrp per row in table order; an empty table gives an empty array.
        /// </summary>
        private static CompanyGrp[] ToGrp(CompanyDataSet.COMPANYGRPDataTable table, Session session) {
            if (session == null) {
                throw new ArgumentNullException(CultureStrings.SessionIsNull);
            }
            CompanyGrp[] result = new CompanyGrp[table.Rows.Count];
            for (int i = 0; i < result.Length; i++) {
                result[i] = new CompanyGrp(table[i], session);
            }
            return result;
        }

        /// <summary>
        /// Follows parent ids upward from grpID. It returns false as soon as an id has no row, and
        /// true on reaching a row with no parent.
        /// </summary>
        private static bool IsTreeAlive(int grpID, Session session) {
            if (session == null) {
                throw new ArgumentNullException(CultureStrings.SessionIsNull);
            }
            CompanyGrpGateway gateway = new CompanyGrpGateway(session.DataProvider);
            CompanyDataSet.COMPANYGRPDataTable dt = new CompanyDataSet.COMPANYGRPDataTable();
            // Holds every id visited on this walk; values are unused, only the keys matter.
            Hashtable reference = new Hashtable(); // для выявления замкнутого цикла 

            // Example: for chain 3 → 1 → root, the loop visits 3, then 1, finds no parent on 1 and
            // returns true. If 3's parent were 7 and 7's parent were 3, the third pass would find
            // 3 already in the set and throw.
            while (true) {
                if (reference.ContainsKey(grpID)) {
                    // RING! цикл в дереве - не должно такого быть
                    string message = string.Format(
                        CultureStrings.CompanyGrpRingRef, grpID);
                    MPException exception = new MPException(message);
                    Log.Write(exception, null);
                    throw exception;
                }
                reference[grpID] = 0; // любое значение можно ставить, т.к. проверка ContainsKey

                // The same table is passed on every pass, and its first row is read as the current
                // group.
                gateway.LoadGrp(grpID, dt);
                if (dt.Rows.Count == 0) {
                    // группа не найдена
                    return false;
                }
                CompanyDataSet.COMPANYGRPRow row = dt[0];
                // A null parent id is the only way the loop ends with true.
                if (row.IsPARENTCOMPANYGRPIDNull()) {
                    // Достигли корневого элемента дерева
                    break;
                }
                else {
                    // Переходим на уровень выше, к родительской группе
                    grpID = row.PARENTCOMPANYGRPID;
                }
            }
            // Достигнут корень
            return true;
        }

    }
}
