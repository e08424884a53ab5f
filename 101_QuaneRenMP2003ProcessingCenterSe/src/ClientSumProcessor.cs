/*
 * Brings the per-client loyalty totals table (PCClntSum) up to date with account changes, using
 * update numbers as the progress marker. Process compares the last update number recorded for the
 * Account table with the one recorded for PCClntSum, validates the loyalty-club settings with
 * CheckLoyaltyDir, then walks the gap in packets of update-number ranges. Each packet is handled
 * by ProcessAccount inside one database transaction that upserts totals for every loyalty club and
 * moves the PCClntSum marker to the packet's end. A failed packet therefore rolls back both, and
 * the next run resumes from the last committed range. Abort requests propagate; other errors are
 * logged and reported without being rethrown.
 */
using System;
using System.Data;

using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    class ClientSumProcessor: IntegrationServiceBase
    {
        #region Fields
        /// <summary>
        /// Cast to IMPDbCommandExecuter inside the private methods for scalar checks and writes, so
        /// it has to implement both interfaces.
        /// </summary>
        IMPDataBase dataBase;
        /// <summary>
        /// Width of each update-number range; a packet spans startUpdateNum to startUpdateNum +
        /// packetSize.
        /// </summary>
        int packetSize;
        /// <summary>
        /// Upper bound on packets per Process call; 0 means no limit.
        /// </summary>
        int maxPacketsCount;

        #endregion

        #region Static

        #endregion

        #region Constructors
        public ClientSumProcessor(IMPDataBase dataBase,  int packetSize, int maxPacketsCount, CheckTerminatedHandler checkTerminatedHandler, EventHandler<ProcessingInfoEventArgs> sendInfoEventHandler): base(checkTerminatedHandler, sendInfoEventHandler)
        {
            this.dataBase = dataBase;
            this.packetSize = packetSize;
            this.maxPacketsCount = maxPacketsCount;
        }

        #endregion

        #region Public
        public override void Process()
        {
            try
            {
                int packetNum = 1;
                int totalRecordCount = 0;

                long startUpdateNum;

                // Both markers come from UpdateNumLoader; PCClntSum's marker is the one
                // ProcessAccount advances, so the gap between the two is the work still pending.
                long lastAccountUpdateNum = UpdateNumLoader.Instance.LoadUpdateNum(SyncConst.Account.TableName);
                long lastDirUpdateNum = UpdateNumLoader.Instance.LoadUpdateNum(SyncConst.PCClntSum.TableName);

                // No gap means nothing has changed since the last run, and returning here sends no
                // progress messages at all.
                if (lastDirUpdateNum == lastAccountUpdateNum)
                {
                    return;
                }

                SendInfo(CultureStrings.ClientSumProcessingStarted);

                // Resumes one past the last committed number, so a range that was already written
                // is not repeated.
                startUpdateNum = lastDirUpdateNum + 1;

                PrepQuery getLoyaltyParamQuery = SystemQueryBuilder.GetAllLoyaltyParamQuery();
                DataTable loyaltyDir = dataBase.GetDir(getLoyaltyParamQuery, false);
                // With no loyalty clubs there is nothing to total; the marker is not advanced, and
                // the started message is not followed by a finished one.
                if (loyaltyDir.Rows.Count == 0)
                {
                    return;
                }
                // Throws ProcessingException on conflicting account types, which the general catch
                // below logs and reports, so no packet runs with that configuration.
                CheckLoyaltyDir(loyaltyDir);
                DateTime startDateTime = DateTime.Now;

                do
                {
                    if (IsTerminated)
                    {
                        throw new AbortException(CultureStrings.OperationAborted);
                    }

                    // Example: last PCClntSum number 10, last Account number 25, packetSize 10.
                    // The first packet covers 11 to 21, the next starts at 22 and is clipped to 22
                    // to 25, and then the loop breaks.
                    long endUpdateNum = startUpdateNum + packetSize;
                    if (endUpdateNum > lastAccountUpdateNum)
                    {
                        endUpdateNum = lastAccountUpdateNum;
                    }

                    totalRecordCount += ProcessAccount(loyaltyDir, startUpdateNum, endUpdateNum);

                    SendInfo(String.Format(CultureStrings.ClientSumProcessing, totalRecordCount));

                    if (endUpdateNum == lastAccountUpdateNum)
                    {
                        // последняя пачка - завершаем
                        break;
                    }

                    startUpdateNum = endUpdateNum + 1;
                    // packetNum is incremented only when another packet follows. A run that
                    // finishes its last range at exactly maxPacketsCount packets stays within the
                    // limit and logs no warning, while with a limit of 2 and work left after the
                    // second packet, packetNum becomes 3 and the loop exits.
                    packetNum++;
                }
                while (packetNum <= this.maxPacketsCount || this.maxPacketsCount == 0);

                // Reaching here with packetNum above the limit means the loop stopped while update
                // numbers were still pending; the next run resumes them from the committed marker.
                if (packetNum > this.maxPacketsCount && this.maxPacketsCount != 0)
                {
                    Log.Write(CultureStrings.ClientSumMaxPacketsExceed, Log.MessageType.Warning,
                        MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.BackTransMaxPacketsExceed)
                        );

                }

                TimeSpan duration = DateTime.Now - startDateTime;

                string message = CultureStrings.ClientSumProcessingFinished;

                string nominationStr = String.Format(message, totalRecordCount,
                                duration.Hours, duration.Minutes, duration.Seconds
                                );

                // The finished entry goes to the log only when some account rows were handled, but
                // it is always sent through SendInfo.
                if (totalRecordCount > 0)
                {
                    Log.Write(nominationStr, Log.MessageType.Information,
                        MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.BackDocumentProcessingStarted)
                        );
                }

                SendInfo(nominationStr);

            }
            catch (AbortException)
            {
                // тут не пишем в лог - он уже записан
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(ex,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.UnhandledException)
                    );

                // Errors here, including a rolled-back packet or a configuration error from
                // CheckLoyaltyDir, end the run without rethrowing, and packets committed earlier
                // stay committed.
                SendInfo(ex.Message);
            }
        }
        #endregion

        #region Private
        /// <summary>
        /// Returns the number of account rows handled in the range across all clubs; an account row
        /// is counted once for each club whose query returns it.
        /// </summary>
        private int ProcessAccount(DataTable loyaltyDir, long updateNumFrom, long updateNumTo)
        {
            int recordCount = 0;
            IMPDbCommandExecuter commandExecuter = (IMPDbCommandExecuter)dataBase;

            //Построим для фиксированного update_num тотал-запрос
            PrepQuery getAccountsForClntSumQuery = AccountQueryBuilder.GetAccountsForClntSumByUpdateNumQuery();
            // The range bounds are set once per packet, while the account-type parameters are
            // overwritten for each club before the query runs.
            getAccountsForClntSumQuery.Parameters["UpdateNumFromParam"].ParamValue = updateNumFrom;
            getAccountsForClntSumQuery.Parameters["UpdateNumToParam"].ParamValue = updateNumTo;

            PrepQuery setPCDataSyncDirsUpdateNumQuery = SystemQueryBuilder.SetPCDataSyncDirsUpdateNumQuery();
            setPCDataSyncDirsUpdateNumQuery.Parameters[SyncConst.PCDataSyncDirs.DirName].ParamValue =
                SyncConst.PCClntSum.TableName;

            // These prepared queries are built once per packet and reused for every account row
            // with their parameters overwritten each time, so every parameter a branch relies on
            // must be assigned in that branch.
            PrepQuery isPcClntSumExistsQuery = ClientSumSyncQueryBuilder.IsPCClientSumExistsQuery();
            PrepQuery addPCClientSumQuery = ClientSumSyncQueryBuilder.CreatePCClientSumQuery();
            PrepQuery updatePCClientSumQuery = ClientSumSyncQueryBuilder.UpdatePCClientSumQuery();
            PrepQuery updatePCClientBonusQuery = ClientSumSyncQueryBuilder.UpdatePCClientBonusQuery();

            try
            {

                // All writes up to and including the marker update share this transaction; the
                // catch below rolls it back on any exception, including an abort.
                dataBase.BeginTransaction();


                foreach (DataRow dirRow in loyaltyDir.Rows)
                {
                    int loyaltyClubID = Convert.ToInt32(
                        dirRow[SyncConst.LoyaltyClub.LoyaltyClubID]
                        );

                    int accumAccountTypeID = Convert.ToInt32(
                        dirRow[SyncConst.LoyaltyClub.AccumAccountTypeID]
                        );

                    int bonusAccountTypeID = Convert.ToInt32(
                        dirRow[SyncConst.LoyaltyClub.BonusAccountTypeID]
                        );

                    getAccountsForClntSumQuery.Parameters[SyncConst.LoyaltyClub.AccumAccountTypeID].ParamValue =
                        accumAccountTypeID;

                    getAccountsForClntSumQuery.Parameters[SyncConst.LoyaltyClub.BonusAccountTypeID].ParamValue =
                        bonusAccountTypeID;

                    DataTable accountDir = dataBase.GetDir(getAccountsForClntSumQuery, false);

                    // One timestamp per club, so every row written for a club carries the same
                    // UpdateTime.
                    string timeStr = DateTimeHelper.ToLogDate(DateTime.Now);
                    foreach (DataRow accountRow in accountDir.Rows)
                    {
                        if (IsTerminated)
                        {
                            throw new AbortException(CultureStrings.OperationAborted);
                        }

                        int accountTypeID = Convert.ToInt32(
                            accountRow[SyncConst.Account.AccountTypeID]
                            );

                        int currencyID = Convert.ToInt32(
                            accountRow[SyncConst.Account.CurrencyID]
                            );

                        int clntID = Convert.ToInt32(
                            accountRow[SyncConst.Account.ClntID]
                            );

                        decimal accountSum = Convert.ToDecimal(
                            accountRow[SyncConst.Account.AccountSum]
                            );

                        isPcClntSumExistsQuery.Parameters[SyncConst.PCClntSum.ClntID].ParamValue =
                            clntID;

                        isPcClntSumExistsQuery.Parameters[SyncConst.PCClntSum.CurrencyID].ParamValue =
                            currencyID;

                        isPcClntSumExistsQuery.Parameters[SyncConst.PCClntSum.LoyaltyClubID].ParamValue =
                            loyaltyClubID;

                        // A non-null, nonzero scalar means a total already exists for this client,
                        // currency and club.
                        object checkClientSumResult = commandExecuter.GetScalar(isPcClntSumExistsQuery);

                        if (checkClientSumResult != null && !(checkClientSumResult is DBNull) && Convert.ToInt32(checkClientSumResult) != 0)
                        {
                            // клиент есть, апдейтим его
                            PrepQuery updateClientSumQuery = null;
                            // An account of the club's accumulation type sets Sum; any other
                            // returned account type sets ClntBonus.
                            if (accountTypeID == accumAccountTypeID)
                            {
                                updateClientSumQuery = updatePCClientSumQuery;

                                updateClientSumQuery.Parameters[SyncConst.PCClntSum.Sum].ParamValue =
                                    accountSum;
                            }
                            else
                            {
                                updateClientSumQuery = updatePCClientBonusQuery;

                                updateClientSumQuery.Parameters[SyncConst.PCClntSum.ClntBonus].ParamValue =
                                    accountSum;
                            }

                            updateClientSumQuery.Parameters[SyncConst.PCClntSum.ClntID].ParamValue =
                                clntID;

                            updateClientSumQuery.Parameters[SyncConst.PCClntSum.CurrencyID].ParamValue =
                                currencyID;

                            updateClientSumQuery.Parameters[SyncConst.PCClntSum.LoyaltyClubID].ParamValue =
                                loyaltyClubID;

                            updateClientSumQuery.Parameters[SyncConst.PCClntSum.UpdateTime].ParamValue =
                                timeStr;

                            commandExecuter.ExecuteNonQuery(updateClientSumQuery);
                        }
                        else
                        {
                            // нет - создаем
                            addPCClientSumQuery.Parameters[SyncConst.PCClntSum.ClntID].ParamValue =
                                clntID;

                            addPCClientSumQuery.Parameters[SyncConst.PCClntSum.CurrencyID].ParamValue =
                                currencyID;

                            addPCClientSumQuery.Parameters[SyncConst.PCClntSum.LoyaltyClubID].ParamValue =
                                loyaltyClubID;

                            addPCClientSumQuery.Parameters[SyncConst.PCClntSum.UpdateTime].ParamValue =
                                timeStr;

                            // New rows get update number 0 and a clear delete flag, and the column
                            // not fed by this account starts at 0.
                            addPCClientSumQuery.Parameters[SyncConst.UpdateNumField].ParamValue = 0;
                            addPCClientSumQuery.Parameters[SyncConst.DelFlagField].ParamValue = 0;
                            
                            if (accountTypeID == accumAccountTypeID)
                            {
                                addPCClientSumQuery.Parameters[SyncConst.PCClntSum.Sum].ParamValue =
                                    accountSum;

                                addPCClientSumQuery.Parameters[SyncConst.PCClntSum.ClntBonus].ParamValue =
                                    0;
                            }
                            else
                            {
                                addPCClientSumQuery.Parameters[SyncConst.PCClntSum.Sum].ParamValue =
                                    0;

                                addPCClientSumQuery.Parameters[SyncConst.PCClntSum.ClntBonus].ParamValue =
                                    accountSum;
                            }

                            commandExecuter.ExecuteNonQuery(addPCClientSumQuery);
                        }

                        ++recordCount;
                    }
                }

                // The marker moves to the end of the range inside the same transaction, so totals
                // and progress are committed together.
                setPCDataSyncDirsUpdateNumQuery.Parameters[SyncConst.UpdateNumField].ParamValue = updateNumTo;
                commandExecuter.ExecuteNonQuery(setPCDataSyncDirsUpdateNumQuery);

                dataBase.EndTransaction(true);

                return recordCount;
            }
            catch (Exception)
            {
                // Rolling back before rethrowing keeps the marker at its previous value, so the
                // whole range is redone on the next run.
                dataBase.EndTransaction(false);
                throw;
            }
        }

        /// <summary>
        /// Validates the loyalty-club settings and throws ProcessingException on the first conflict
        /// found. A conflict is a club whose accumulation and bonus types are the same live type,
        /// or two clubs in the same currency where one club's live accumulation type is the other's
        /// bonus type, or the reverse. Example: club A has accumulation 5 and bonus 6, and club B
        /// in the same currency has accumulation 6; A's bonus equals B's accumulation, so
        /// BonusIsAccumAccountType is raised.
        /// </summary>
        private void CheckLoyaltyDir(DataTable loaytyDir)
        {
            IMPDbCommandExecuter commandExecuter = (IMPDbCommandExecuter)dataBase;
            PrepQuery isAccountTypeAliveQuery = AccountQueryBuilder.GetIsAccountTypeAliveQuery();

            for (int i = 0; i < loaytyDir.Rows.Count; i++)
            {
                int currencyid = Convert.ToInt32(loaytyDir.Rows[i][SyncConst.LoyaltyClub.CurrencyID]);
                Int32? accumaccounttypeid = Convert.ToInt32(loaytyDir.Rows[i][SyncConst.LoyaltyClub.AccumAccountTypeID]);
                Int32? bonusaccounttypeid = Convert.ToInt32(loaytyDir.Rows[i][SyncConst.LoyaltyClub.BonusAccountTypeID]);

                //Удалим удаленные типы счетов из из списка
                isAccountTypeAliveQuery.Parameters[SyncConst.AccountType.AccountTypeID].ParamValue = accumaccounttypeid.Value;
                // A null, DBNull or zero result marks the type as not alive. Only the local value
                // is cleared and the table rows stay unchanged; a cleared type is skipped by every
                // check below.
                Object scalar = commandExecuter.GetScalar(isAccountTypeAliveQuery);
                if (scalar == null || scalar is DBNull || Convert.ToInt32(scalar)==0)
                {
                    accumaccounttypeid = null;
                }
                isAccountTypeAliveQuery.Parameters[SyncConst.AccountType.AccountTypeID].ParamValue = bonusaccounttypeid.Value;
                scalar = commandExecuter.GetScalar(isAccountTypeAliveQuery);
                if (scalar == null || scalar is DBNull || Convert.ToInt32(scalar) == 0)
                {
                    bonusaccounttypeid = null;
                }

                //Проверим, если оба счета наростают - это ошибка, так не может быть
                if (accumaccounttypeid != null && bonusaccounttypeid != null)
                {
                    if (accumaccounttypeid == bonusaccounttypeid)
                    {
                        string message = String.Format(CultureStrings.BonusAndAccumAccountTypeTheSame, loaytyDir.Rows[i][SyncConst.LoyaltyClub.LoyaltyClubName]);
                        throw new ProcessingException(message);
                    }
                }



                // Each pair of rows is visited once, with j after i, and testing both directions
                // against row j also covers the swapped case; row j's types are compared without
                // the alive check.
                for (int j = i+1; j < loaytyDir.Rows.Count; j++)
                {
                    int currencyidsec = Convert.ToInt32(loaytyDir.Rows[j][SyncConst.LoyaltyClub.CurrencyID]);

                    //Проверяем только для одинакового платежного поля (валюты)
                    if (currencyidsec == currencyid)
                    {
                        int accumaccounttypeidsec = Convert.ToInt32(loaytyDir.Rows[j][SyncConst.LoyaltyClub.AccumAccountTypeID]);
                        int bonusaccounttypeidsec = Convert.ToInt32(loaytyDir.Rows[j][SyncConst.LoyaltyClub.BonusAccountTypeID]);

                        if (accumaccounttypeid != null && accumaccounttypeid == bonusaccounttypeidsec)
                        {
                            string message = String.Format(CultureStrings.AccumIsBonusAccountType, loaytyDir.Rows[i][SyncConst.LoyaltyClub.LoyaltyClubName], loaytyDir.Rows[j][SyncConst.LoyaltyClub.LoyaltyClubName]);
                            throw new ProcessingException(message);
                        }

                        if (bonusaccounttypeid != null && bonusaccounttypeid== accumaccounttypeidsec)
                        {
                            string message = String.Format(CultureStrings.BonusIsAccumAccountType, loaytyDir.Rows[i][SyncConst.LoyaltyClub.LoyaltyClubName], loaytyDir.Rows[j][SyncConst.LoyaltyClub.LoyaltyClubName]);
                            throw new ProcessingException(message);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
