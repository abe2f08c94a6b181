/*
 * Brings tachograph card data from the server into local tables in two layers: the card itself,
 * keyed by card number, and its per-company entry, which ties the card to a member or a vehicle.
 * InsertCard runs the two layers in order. InsertCardIssue first calls InsertCard when the issue's
 * card number is missing from the local card table, and then writes the issue record. Server
 * member codes are turned into local codes through the cache on the transaction connection. A
 * per-company entry whose member lookup yields 0 raises SyncAgainException, which is rethrown past
 * the general error handling so that it reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelvoVex.SQL;
using Zenvavia.Model;
using TM.Server.WebService4;
using TM.Settings;
using TM.Synchroniser;
using TM.Objects;
using TM.Server;
using VelvoVex;

namespace TM.Synchroniser.Insert
{
    public class InsertTachoCard
    {
        public InsertTachoCard()
        {
        }

        /// <summary>
        /// The per-company step runs only when the card step returned true, including when the card
        /// step returned early without saving. On failure, sError holds the error of whichever step
        /// failed.
        /// </summary>
        public bool InsertCard(TGCardComp tg_card_comp, SqlConnection sqlCon, SqlConnection sqlTrans, out SyncError sError)
        {
            if (!InsertCardCommon(tg_card_comp, sqlCon, sqlTrans, out sError))
            {
                return false;
            }
            if (!InsertCardUnique(tg_card_comp, sqlCon, sqlTrans, out sError))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. A null value passes through as null.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private bool InsertCardCommon(TGCardComp tg_card_comp, SqlConnection sqlCon, SqlConnection sqlTrans, out SyncError sError)
        {
            sError = new SyncError("Synchroniser.InsertTachoCard.InsertCard");
            string sql;
            try
            {
                ClientSettings.Log.LogEvent("Inserting Card: " + tg_card_comp.cardNo);
                Card card_comm = Card.Load(sqlCon, tg_card_comp.cardNo);
                // Only a card unknown locally and tied to a non-zero member code goes through the
                // member's current card before a new row is made.
                if (card_comm.LocalNew && tg_card_comp.memCode != 0)
                {
                    TM.Objects.Tacho.DriverCardIssueManager driverCards = new TM.Objects.Tacho.DriverCardIssueManager(sqlTrans);
                    int memCode = tmCache.GetMemberLkCode(tg_card_comp.memCode, sqlTrans);
                    // An empty result means the member has no card yet, so the normal save below
                    // creates one.
                    string existingCardNo = driverCards.GetMemberCardNo(memCode);
                    if (existingCardNo != string.Empty)
                    {
                        // A member who already has a driver-type card keeps it, and the incoming
                        // card is not stored at this layer.
                        if (driverCards.CheckCardType(existingCardNo, "DRIVER"))
                        {
                            return true;
                        }
                        // Otherwise the member's existing card row is renumbered to the incoming
                        // number instead of a second row being added. The loaded card object is
                        // never saved, and the update's result becomes the method's result.
                        sql = "UPDATE TMDBCards SET fCardNo = ";
                        sql = sql + "'" + SqlQuote(tg_card_comp.cardNo) + "'";
                        sql += " WHERE";
                        sql += " fCardNo = ";
                        sql = sql + "'" + SqlQuote(existingCardNo) + "'";
                        return sqlTrans.ExecuteNoReturn(sql);
                    }
                }
                // Reached for cards that already exist locally, for member code 0, and for members
                // without a card; the server values replace the local ones.
                card_comm.CardNo = tg_card_comp.cardNo;
                card_comm.CardType = tg_card_comp.cType;
                card_comm.Created = tg_card_comp.created;
                card_comm.LastUpdate = tg_card_comp.lastUpdate;
                card_comm.Save(sqlCon);
                return true;
            }
            catch (Exception x)
            {
                sError.SetError(x.Message, x);
                return false;
            }
        }

        private bool InsertCardUnique(TGCardComp tg_card_comp, SqlConnection sqlCon, SqlConnection sqlTrans, out SyncError sError)
        {
            sError = new SyncError("Synchroniser.InsertTachoCard.InsertCard");
            CardComp card_comm;
            int? memCode = null;
            try
            {
                ClientSettings.Log.LogEvent("Inserting CardComp: " + tg_card_comp.cardNo);
                // memCode stays null unless the server gives a positive member code.
                if (tg_card_comp.memCode > 0)
                {
                    memCode = new int?(tmCache.GetMemberLkCode(tg_card_comp.memCode, sqlTrans));
                }
                // With neither a member nor a vehicle, the entry is skipped with a warning and
                // still counted as success.
                if (!memCode.HasValue && string.IsNullOrEmpty(tg_card_comp.vehCode))
                {
                    tmMessage.LogWarning("Synchroniser", "Only shared cards can have Vehicles registered to them. Ignoring message from server → Card '" + tg_card_comp.cardNo + "' in comp '" + tg_card_comp.compCode, "Synchroniser", "Synchroniser");
                    return true;
                }
                // A member code that the cache turns into 0, with no vehicle given, is not saved.
                // Instead a warning is logged and SyncAgainException is thrown.
                if (memCode.GetValueOrDefault() == 0 && memCode.HasValue && string.IsNullOrEmpty(tg_card_comp.vehCode))
                {
                    string category = "Synchroniser";
                    string message = "Card '" + tg_card_comp.cardNo + "' in comp '" + tg_card_comp.compCode;
                    string info_message = "Sync was forced to restart in order to write missed database records.";
                    tmMessage.LogWarning(info_message, message, "Synchroniser", category);
                    throw new SyncAgainException(category, message);
                }
                // The entry is keyed by company code and card number, so only a new object needs
                // them set.
                card_comm = CardComp.Load(sqlCon, tg_card_comp.compCode, tg_card_comp.cardNo);
                if (card_comm.LocalNew)
                {
                    card_comm.CardNo = tg_card_comp.cardNo;
                    card_comm.CompCode = tg_card_comp.compCode;
                }
                // Both server flags are cleared, and member and vehicle are always overwritten, so
                // a null memCode removes any previous member link.
                card_comm.ServerUpdate = false;
                card_comm.ServerNew = false;
                card_comm.LkMemCode = memCode;
                card_comm.VehCode = tg_card_comp.vehCode;
                card_comm.Created = tg_card_comp.created;
                card_comm.Updated = tg_card_comp.lastUpdate;
                card_comm.Save(sqlCon);
                return true;
            }
            catch (SyncAgainException)
            {
                throw;
            }
            catch (Exception x)
            {
                sError.SetError(x.Message, x);
                return false;
            }
        }

        public bool InsertCardIssue(TGCardIssue tgCardIssue, SqlConnection sqlCon, SqlConnection sqlTrans, out SyncError sError)
        {
            string strMessage;
            bool resync;
            sError = new SyncError("Synchroniser.InsertCardIssue.InsertCardIssue");
            try
            {
                ClientSettings.Log.LogEvent("Inserting CardIssue: " + tgCardIssue.cardNo + " with RRID=" + tgCardIssue.rrid);
                // The card number is quoted and escaped here because it is a text key, unlike the
                // numeric record ids passed unquoted in the site inserts.
                if (!sqlTrans.RecordExits("fLkCardsNo", "fCardNo", "'" + SqlQuote(tgCardIssue.cardNo) + "'"))
                {
                    ClientSettings.Log.LogEvent("CardIssue check - adding card...");
                    // The missing card is fetched from the web service with the current sync
                    // session and written through InsertCard; if that fails, its error is
                    // returned.
                    TGCardComp tg_card_comp = new TGAccess_S().SelectCardComp(ws.Sync.SessionId, tgCardIssue.cardNo);
                    if (!this.InsertCard(tg_card_comp, sqlCon, sqlTrans, out sError))
                    {
                        return false;
                    }
                }
                // The issue is looked up first by its server id within this company. An LKRRID of
                // 0 means no match, so the natural key of card number, consecutive, replacement,
                // renewal and type is tried next.
                CardIssue card_issue = CardIssue.LoadRRID(sqlCon, tgCardIssue.rrid, tmCompany.CompanyCode);
                if (card_issue.LKRRID == 0L)
                {
                    card_issue = CardIssue.Load(sqlCon, tmCompany.CompanyCode, tgCardIssue.cardNo, tgCardIssue.cardConsecutive, tgCardIssue.cardReplacement, tgCardIssue.cardRenewal, tgCardIssue.cardType);
                }
                // Every field is overwritten from the server, and the server id is stored so a
                // later lookup by RRID finds this row.
                card_issue.RRID = new int?(tgCardIssue.rrid);
                card_issue.CompCode = tmCompany.CompanyCode;
                card_issue.CardNo = tgCardIssue.cardNo;
                card_issue.CardType = tgCardIssue.cardType;
                // Passing through short keeps only the low 16 bits, so a source value of 70000
                // would be stored as 4464.
                card_issue.CardConsecutive = (int)((short)tgCardIssue.cardConsecutive);
                card_issue.CardReplacement = tgCardIssue.cardReplacement;
                card_issue.CardRenewal = tgCardIssue.cardRenewal;
                card_issue.CardIssuingMemberState = (short)tgCardIssue.cardIssuingMemberState;
                card_issue.CardIssuingAuthorityName = tgCardIssue.cardIssuingAuthorityName;
                card_issue.CardIssueDate = new DateTime?(tgCardIssue.cardIssueDate);
                card_issue.CardValidityBegin = new DateTime?(tgCardIssue.cardValidityBegin);
                card_issue.CardExpiryDate = new DateTime?(tgCardIssue.cardExpiryDate);
                card_issue.VUManuName = tgCardIssue.vuManuName;
                card_issue.VUManuAddress = tgCardIssue.vuManuAddress;
                card_issue.VUManuDate = tgCardIssue.vuManuDate;
                card_issue.VUPartNumber = tgCardIssue.vuPartNumber;
                card_issue.VUApprovalNumber = tgCardIssue.vuApprovalNumber;
                card_issue.VUSoftwareVerison = tgCardIssue.vuSoftwareVerison;
                card_issue.VUSoftwareInstallDate = tgCardIssue.vuSoftwareInstallDate;
                card_issue.Created = tgCardIssue.created;
                card_issue.LastUpdate = tgCardIssue.lastUpdate;
                card_issue.Save(sqlCon);
                return true;
            }
            catch (SyncAgainException)
            {
                throw;
            }
            catch (Exception x)
            {
                // HandleException decides whether a resync is wanted. If it is, the whole method
                // runs again with the same arguments, as often as the handler keeps asking.
                TM.Server.ws.Sync.HandleException(x, true, out strMessage, out resync);
                if (resync)
                {
                    return this.InsertCardIssue(tgCardIssue, sqlCon, sqlTrans, out sError);
                }
                sError.SetError(x.Message, x);
                return false;
            }
        }
    }
}
