using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Linq;
using Galtarix.ASBU.Log;
using Galtarix.IObroVia;
using Galtarix.ObroVia.Dbms.MsSql;

namespace Galtarix.ObroVia
{
	/// <summary>
	/// Summary description for ObroViaMultiTransactionCache.
	/// </summary>
	internal class ObroViaMultiTransactionCache : IDisposable
	{
		/// <summary>
		/// Governs whether Execute and its siblings run statements on the connection at once or
		/// hold them in the cache until a flush.
		/// </summary>
		private enum StatementProcessingState
		{
			ProcessImmediately,
			PlaceInCache,
		}

		// Constants
		private const int cm_nMaxCacheSize = 2000000; // 2 Megabytes

		// Private Variables
		private IDorvolinConnectionMethods m_oConnection;

		/// <summary>
		/// Grows across partial flushes and is cleared only by ClearTransactionCache, so a resubmit
		/// can replay everything from index zero.
		/// </summary>
		private List<TransactionCacheItem> m_oTransactionCacheItems = new List<TransactionCacheItem>(); // This holds the cached items.
		private int m_nTotalCachedItemSize; // This keeps track of the total size of all cached items and can invoke a flush of the cache when it gets too big.
		/// <summary>
		/// Items before this index were already sent by a partial flush; FlushTransactionCache
		/// sends only the range from here to the end.
		/// </summary>
		private int m_nTransactionCacheIndex; // This points to the next statement to be flushed

		/// <summary>
		/// Once false it stays false until InitTransactionCache; ResubmitTransactionCache refuses
		/// to run while it is false.
		/// </summary>
		private bool m_bCanRetry = true; // Indicates if the transaction cache is in a state where retries are still permitted.
		private DorvolinTransactionIsolationLevelEnum m_eTransactionIsolationLevel; // Need to keep track of the applied transaction isolation level.
		private string m_strDelimiter = "\r\n"; // provide a delimiter for a given provider.
		private bool m_bIsInCachedTransaction; // flag that is set if we executed begincachedtransaction
		/// <summary>
		/// Lets a commit issued right after a begin drop the begin instead of sending an empty
		/// transaction; any added item clears it.
		/// </summary>
		private bool m_bIsLastItemInCacheBeginTx; // Flag to indicate that the last item added to the cache was a BeginTransaction statement
		private StatementProcessingState m_eStatementProcessingState;
		/// <summary>
		/// Once set, the next cached call turns retries off in CheckAndThrowIfCanNotRetry.
		/// </summary>
		private bool m_bActionQuerySubmitted; // Use to keep track of whether or not retries are allowed.  False == NO Retries, True == Retries Allowed
		/// <summary>
		/// When true, part of the transaction already ran on the server, so a retry or rollback
		/// must first roll that part back.
		/// </summary>
		private bool m_bPartialFlushOccurred = false;  // This is used to determine how to undo a partial flush.
		// THis is needed because we don't want to start a new transaction if one was never started.
		private bool m_bCommitOccurred = false;

		private bool m_bDisposed;

		private static IDorvolinConfig sm_oDorvolinConfig;

		/// <summary>
		/// Position of the cached begin statement, used to cut it and anything after it out of the
		/// cache when nothing else was added.
		/// </summary>
		private int m_nBeginTransactionIndex = 0;

		private bool m_bIsWaitingForCommit = false;
		/// <summary>
		/// Static, so every new instance overwrites it with the type of its own connection.
		/// </summary>
		private static bool m_bEmbeddedStoredProcedureSupported = false;

		// Public Properties
		/// <summary>
		/// Property to set or get if the transaction cache will retry or not.
		/// </summary>
		public bool TransactionCacheRetryEnabled { get { return m_bCanRetry; } set { m_bCanRetry = value; } }
		/// <summary>
		/// Property to indicate whether we are caching in a transaction or not.
		/// </summary>
		public bool IsInCachedTransaction { get { return m_bIsInCachedTransaction; } }
		/// <summary>
		/// Gets/Set the Batch Statement delimiter
		/// </summary>
		public string BatchStatementDelimiter { get { return m_strDelimiter; } set { m_strDelimiter = value; } }
		/// <summary>
		/// Property to indicate if we are in a temporary state where retries are allowed.
		/// </summary>
		/// <returns>true if in a state where we are waiting for more calls at which time we transition to a state of no retries.</returns>
		virtual public bool IsWaitingForCommit
		{
			// Nothing in this class ever sets the field to true and the setter ignores its value,
			// so a derived class must override the property to change it.
			get { return m_bIsWaitingForCommit; }
			set { }
		}
		/// <summary>
		/// Is true if a commit occurred during the processing requests.
		/// </summary>
		protected bool CommitOccurred { get { return m_bCommitOccurred; } }

		/// <summary>
		/// Returns the list of TransactionCacheItems being cached.
		/// </summary>
		protected List<TransactionCacheItem> TransactionCacheItems { get { return m_oTransactionCacheItems; } }
		/// <summary>
		/// Returns the connection this object is working with.
		/// </summary>
		protected IDorvolinConnectionMethods Connection { get { return m_oConnection; } }
		/// <summary>
		/// Returns the delimiter back to the caller.
		/// </summary>
		protected string Delimiter { get { return m_strDelimiter; } }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="oConnection">Takes in the IDorvolinConnectionMethods to work with.</param>
		public ObroViaMultiTransactionCache(IDorvolinConnectionMethods oConnection)
		{
			m_oConnection = oConnection;
			// Records whether the connection is the MsSql implementation.
			m_bEmbeddedStoredProcedureSupported = m_oConnection is Dbms.MsSql.Connection;
			m_bIsWaitingForCommit = false;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="oConnection">Takes in the IDorvolinConnectionMethods to work with.</param>
		public ObroViaMultiTransactionCache(IDorvolinConnectionMethods oConnection,
										  string strBatchStatementDelimiter)
			: this(oConnection)
		{
			m_strDelimiter = strBatchStatementDelimiter;
		}

		/// <summary>
		/// This method indicates that all following statements are Cached in a Transaction.
		/// </summary>
		public void BeginTransaction()
		{
			// Raise an error.  We are already in a Cached transaction.
			if (IsInCachedTransaction)
			{
				// Nested cached transactions are rejected rather than counted.
				ObroViaException.Raise(ObroViaErrorEnum.OperationNotAllowedWhenCachingTransaction);
			}
			BeginTransactionWrapper(true);
		}
		/// <summary>
		/// This method commits all cached items in the current transaction.
		/// </summary>
		public void CommitTransaction()
		{
			// Raise an error.  We should already be in a cached transaction.
			if (!IsInCachedTransaction)
			{
                // Logs the cached statements to help trace where the unmatched commit came from.
                string strCallStack = string.Join(Environment.NewLine, m_oTransactionCacheItems.Select(oItem => oItem.ToString()).ToArray());
                CaptureLog oCaptureLog = new CaptureLog();
                oCaptureLog.LogError("Commit Without Begin!", 318, 0, (int)ObroViaErrorEnum.NotInCachedTransaction, 0, 0, System.Environment.NewLine, Environment.StackTrace.ToString(), strCallStack);
                ObroViaException.Raise(ObroViaErrorEnum.NotInCachedTransaction);
            }

            // Adds the commit and commits on the connection before the cached statements are
            // flushed.
            AddCommitTransactionStatementToCache();

			// Flush the cache and init the cache
			try
			{
				// An empty next statement still flushes every unsent item; the cache is reset only
				// if the flush succeeds.
				FlushTransactionCache(string.Empty);
				InitTransactionCache();
			}
			catch (System.Exception myException)
			{
				ObroViaException.Raise(ObroViaErrorEnum.UnableToFlushTransactionCache, myException);
			}
		}
		/// <summary>
		/// The transaction cache provides a rollback transaction function.
		/// </summary>
		public void RollbackTransaction()
		{
			// Raise an error.  We should already be in a cached transaction.
			if (!IsInCachedTransaction)
			{
                // Builds the cached statements into the log entry for the unmatched rollback.
                string strCallStack = Environment.NewLine + string.Join(string.Empty, m_oTransactionCacheItems.Select(oItem => oItem.ToString()).ToArray());
                CaptureLog oCaptureLog = new CaptureLog();
                oCaptureLog.LogError("Rollback Without Begin", 303, 0, (int)ObroViaErrorEnum.NotInCachedTransaction, 0, 0, System.Environment.NewLine, Environment.StackTrace.ToString(), strCallStack);

                ObroViaException.Raise(ObroViaErrorEnum.NotInCachedTransaction);
			}
			// InitTransactionCache in the finally block leaves the cache empty even when the
			// rollback fails.
			try
			{
				// Need to remove the Begin directives that have been executed since we are in a state where the database is in a TX.  
				// If we do NOT do this then REST will timeout and hang rather than being fault tolerant :P
				if (m_bPartialFlushOccurred)
				{
					// A partial flush means the server holds an open transaction with work in it,
					// so that work is rolled back on the server first.
					m_oConnection.ConnectionExecuteRollbackTransaction();
				}

				m_oConnection.ConnectionRollbackTransaction();
			}
			catch (System.Exception myException)
			{
				// Check for NetworkIO Error
				// We have seen this occur violating normal usage, will not throw an exception, just continue.
				if (!ObroViaException.IsNetworkIOError(myException))
				{
					// Network IO errors are swallowed here because the cache is reset in any case.
					ObroViaException.Raise(ObroViaErrorEnum.UnableToRollbackTransaction, myException);
				}
			}
			finally
			{
				InitTransactionCache();
			}
		}
		/// <summary>
		/// This method is used to execute a sql statement.  
		/// The caching engine will decide how and when to actually execute the sql based upon whether or not caching is enabled.
		/// The IDorvolinClinetTransactionMethods.IsCachingEnabled can be used to determine what will happen here.
		/// </summary>
		/// <param name="strStatement">The SQL statement to Execute</param>
		/// <returns>If bWantReturn is not true then 0 is always returned.  Otherwise, it is hte number of rows 
		/// affected by the operation.  Please Note: When bWantReturn is set to true then the operation WILL
		/// disable Caching for the entire remainder of the transaction, if this was being called within a transaction.
		/// </returns>
		public int Execute(string strStatement,
						   bool bWantReturn)
		{
			// Local Variables
			int nReturn = 0;

			// Outside a cached transaction the statement goes straight to the connection and
			// nothing is recorded for a retry.
			if (ProcessStatementsImmediately)
			{
				nReturn = m_oConnection.ConnectionExecute(strStatement,
														  bWantReturn);
			}
			else if (PlaceStatementsInCache)
			{
				// May turn retries off, or throw, if an earlier statement made the transaction
				// unsafe to replay.
				CheckAndThrowIfCanNotRetry(ObroViaErrorEnum.UnableToExecute);

				// The caller needs a row count now, so the cache is flushed and the statement runs
				// at once.
				if (bWantReturn)
				{
					try
					{
						FlushTransactionCache(strStatement);
						nReturn = m_oConnection.ConnectionExecute(strStatement,
																  bWantReturn);
						// Also recorded as already flushed, so a resubmit replays it but the next
						// partial flush does not send it again.
						AddStatementToCache(strStatement, true);
					}
					catch
					{
						// Rolls back the partly sent work and reopens the transaction so the cache
						// stays consistent for a retry.
						UndoPartialFlush();
						throw;
					}
				}
				else
				{
					AddStatementToCache(strStatement);
				}
			}

			return nReturn;
		}

		/// <summary>
		/// This method is used to execute a stored procedure.  
		/// The caching engine will decide how and when to actually execute the sql based upon whether or not caching is enabled.
		/// The IDorvolinClinetTransactionMethods.IsCachingEnabled can be used to determine what will happen here.
		/// </summary>
		/// <param name="strStatement">The SQL statement to Execute</param>
		/// <param name="oParameterList">A DorvolinParameterList with any optional parameters that should be applied</param>
		/// <param name="bWantReturn">Set this to true if the caller expects a number of rows affected to be returned.  This
		/// will disable the caching of any further calls after this one for the remainder of the transaction.
		/// </param>
		/// <param name="bExplicitLocking">If this is true then this forces caching to be off for the entire transaction, if this is being called in a Transaction.</param>
		/// <param name="bAsReader">This should be set to True when the caller expects a result set back.  This will cause caching to be disabled
		/// for the remainder of the transaction after this call has been executes, if this is being called in a Transaction.</param>
		/// <returns>If bWantReturn is not true then 0 is always returned.  Otherwise, it is hte number of rows 
		/// affected by the operation.  Please Note: When bWantReturn is set to true then the operation WILL
		/// disable Caching for the entire remainder of the transaction, if this was being called within a transaction.
		/// </returns>
		public int ExecuteStoredProcedure(string strStatement,
										  IDorvolinParameterList oParameterList,
										  bool bWantReturn,
										  bool bExplicitLocking,
										  bool bAsReader)
		{
			// Local Variables
			int nReturn = 0;

			// We also check to see if we are in a state where the procedure is too big to cache and must be flushed.
			if (ProcessStatementsImmediately)
			{
				nReturn = m_oConnection.ConnectionExecuteStoredProcedure(strStatement,
																		 oParameterList,
																		 bWantReturn);
			}
			else if (PlaceStatementsInCache)
			{
				// This has to appear before the next statement or we could have a situation where
				// it would need to be flushed because it is too big.  This would Flush the cache but 
				// still cache this batch which would be bad.
                bool bIsTooBigForCache = m_oConnection.IsTooBigForCache(oParameterList);


                CheckAndThrowIfCanNotRetry(ObroViaErrorEnum.UnableToExecuteStoredProcedure);

				// We must always check if we need to Set the ActionQuery variable
				if ((m_eTransactionIsolationLevel == DorvolinTransactionIsolationLevelEnum.RepeatableRead) ||
					(bExplicitLocking) ||
					(bIsTooBigForCache))
				{
					SetActionQuerySubmitted();
				}
				//This needs to have the command processed right away, we need the BOOL value to process
				// the statement
				if (!bWantReturn && !bIsTooBigForCache)
				{
					if (PreProcessStatement(strStatement, oParameterList))
					{
						return nReturn;
					}
				}

				// Output parameters need a real execution to get their values, just like a row
				// count or oversized payload.
				if (bWantReturn || bIsTooBigForCache || oParameterList.HasOutParameter)
				{
					try
					{
						FlushTransactionCache(strStatement + oParameterList.ToString());
						nReturn = m_oConnection.ConnectionExecuteStoredProcedure(strStatement,
																				 oParameterList,
																				 bWantReturn);
						//The boolean value, true, is to indicate that this stmt must be executed
						// after the partial flush.
						AddProcedureToCache(strStatement, oParameterList, false, true);
					}
					catch
					{
						UndoPartialFlush();
						throw;
					}
				}
				else
				{
					// bAsReader is passed on to FormatStoredProcedure for the cached text.
					AddProcedureToCache(strStatement, oParameterList, bAsReader);
				}
			}

            return nReturn;
        }

		/// <summary>
		/// This method is used to execute a generic command object.  This object must have only a single result set!
		/// </summary>
		/// <param name="oCommand">The already configured IDbCommand object.</param>
		public void ExecuteCommand(IDbCommand oCommand)
		{
			if (ProcessStatementsImmediately)
			{
				// The command runs right away only outside a transaction; inside one it is kept
				// whole and not formatted as text.
				oCommand.ExecuteNonQuery();
			}
			else if (PlaceStatementsInCache)
			{
				CheckAndThrowIfCanNotRetry(ObroViaErrorEnum.UnableToExecute);
				AddCommandToCache(oCommand);
			}
		}
		/// <summary>
		/// This method is for gettings DataReaders.  This functino will flush the cache and caching will be disabeld
		/// for the entire remainder of the transaction.
		/// </summary>
		/// <param name="strSQL">The sql statement to Execute</param>
		/// <returns>A DataReader object is returned that contains the results of the query.</returns>
		public IDorvolinDataReader GetDataReader(string strSQL)
		{
			IDorvolinDataReader oDataReader = null;

			if (ProcessStatementsImmediately)
			{
				oDataReader = m_oConnection.ConnectionGetDataReader(strSQL);
			}
			else if (PlaceStatementsInCache)
			{
				CheckAndThrowIfCanNotRetry(ObroViaErrorEnum.UnableToGetDataReader);

				// Under repeatable read, a reader whose text contains INSERT, UPDATE or DELETE
				// marks the transaction as not safe to replay.
				if ((m_eTransactionIsolationLevel == DorvolinTransactionIsolationLevelEnum.RepeatableRead) &&
					!SubmittedRequestIsRetrySafe(strSQL))
				{
					SetActionQuerySubmitted();
				}

				try
				{
					// A reader needs live results, so every cached item before it is sent first.
					FlushTransactionCache(strSQL);
					oDataReader = m_oConnection.ConnectionGetDataReader(strSQL);
					// The text is reformatted before caching so a replay sends the connection's
					// form of the query.
					strSQL = m_oConnection.FormatDataReader(strSQL);
					AddStatementToCache(strSQL, true);
				}
				catch
				{
					UndoPartialFlush();
					throw;
				}
			}

			return oDataReader;
		}
		/// <summary>
		/// This method is used to get datareaders.
		/// </summary>
		/// <param name="strStatement">The statement to execute to get the dataReader.</param>
		/// <param name="oParameterList">The parameter list that should be included in the format or structures that exceed the 
		/// maximum transaction sie limit.</param>
		/// <param name="bExplicitLocking">Indicates if explicit locking was used or not this will cause us not to cache</param>
		/// <returns>A data reader with the resultset.</returns>
		public IDorvolinDataReader GetDataReaderFromStoredProcedure(
								string strStatement,
								IDorvolinParameterList oParameterList,
								bool bExplicitLocking)
		{
			// Local Variables
			IDorvolinDataReader oDataReader = null;

			if (ProcessStatementsImmediately)
			{
				oDataReader = m_oConnection.ConnectionGetDataReaderFromStoredProcedure(strStatement,
																					   oParameterList);
			}
			else if (PlaceStatementsInCache)
			{
				CheckAndThrowIfCanNotRetry(ObroViaErrorEnum.UnableToGetDataReaderFromStoredProcedure);

				// We must always check if we need to Set the ActionQuery variable
				if ((m_eTransactionIsolationLevel == DorvolinTransactionIsolationLevelEnum.RepeatableRead)
                   || bExplicitLocking)
				{
					SetActionQuerySubmitted();
				}
				try
				{
					FlushTransactionCache(strStatement + oParameterList.ToString());
					oDataReader = m_oConnection.ConnectionGetDataReaderFromStoredProcedure(strStatement,
																							  oParameterList);
					AddProcedureToCache(strStatement, 
											oParameterList, 
											true,
											true);
				}
				catch
				{
					UndoPartialFlush();
					throw;
				}
			}

			return oDataReader;
		}
		/// <summary>
		/// This method provides a way to execute a stored procedure and get a resultset back.
		/// </summary>
		/// <param name="strFunctionName">The function name to invoke.</param>
		/// <param name="oParameterList">Any optional parameters or necessary parameters for the function.</param>
		/// <returns>A DataReader with the result set we are looking for.</returns>
		public IDorvolinDataReader GetDataReaderFromFunction(string strFunctionName, IDorvolinParameterList oParameterList)
		{
			// format the function - strip out the leading exec statement
			string strSQLStatement = m_oConnection.FormatFunction(strFunctionName, oParameterList);

			// Pass it off to pre-existing Execute Reader.
			return GetDataReader(strSQLStatement);
		}

		/// <summary>
		/// This method is used to resubmit the transaction cache to the server.
		/// </summary>
		public void ResubmitTransactionCache()
		{
			// After a non-repeatable statement or a forced flush, replaying could apply changes
			// twice, so this raises.
			if (!m_bCanRetry)
			{
				ObroViaException.Raise(ObroViaErrorEnum.RenableRetriesNotPermitted);
			}

			// Rolls back any partly sent work and resets the flush index to zero, so the flush
			// below replays the whole cache.
			UndoPartialFlush();
			// Flush the cache.
			FlushTransactionCache(string.Empty);

			if (IsInCachedTransaction)
			{
				CurrentStatementProcessingState = StatementProcessingState.PlaceInCache;
			}

			// If the commit was cached before the failure, it runs again now and the cache is
			// reset afterwards.
			if (m_bCommitOccurred)
			{
				if (IsInCachedTransaction)
				{
					m_oConnection.ConnectionCommitTransaction();
				}
				m_bCommitOccurred = false;
				InitTransactionCache();
			}
		}

		/// <summary>
		/// Resets the transaction cache to its initial state.
		/// </summary>
		public virtual void InitTransactionCache()
		{
			// Also clears the index and the partial flush flag, and turns retries back on.
			ClearTransactionCache();
			m_bActionQuerySubmitted = false;
			m_bCanRetry = true;
			m_bIsInCachedTransaction = false;
			CurrentStatementProcessingState = StatementProcessingState.ProcessImmediately;
		}

		/// <summary>
		/// Flushes the transaction cache, this always gets invoked, even when the cache is too big.
		/// </summary>
		virtual public void FlushTransactionCache(string strNextStatement)
		{
			// Local Variables
			int nCount;
			List<TransactionCacheItem> oConsolidatedItems;

			// While a derived class reports it is waiting for a commit, only a flush after the
			// commit is allowed.
			if (m_bIsWaitingForCommit && !m_bCommitOccurred)
			{
                string strCallStack = Environment.NewLine + string.Join(string.Empty, m_oTransactionCacheItems.Select(oItem => oItem.ToString()).ToArray()) + Environment.NewLine + strNextStatement;
                CaptureLog oCaptureLog = new CaptureLog();
                oCaptureLog.LogError("Partial flush is not permitted.", 755, 0, (int)ObroViaErrorEnum.UnableToFlushTransactionCache, 0, 0, System.Environment.NewLine, Environment.StackTrace.ToString(), strCallStack);
                ObroViaException.Raise(ObroViaErrorEnum.UnableToFlushTransactionCache, strCallStack);
			}

			// At this point, we can now flush everything that has occurred since the last flush
			nCount = m_oTransactionCacheItems.Count - m_nTransactionCacheIndex;

			if (nCount > 0)
			{
				// For example, with 10 items and the index at 4, items 4 to 9 are sent.
				oConsolidatedItems = m_oTransactionCacheItems.GetRange(m_nTransactionCacheIndex, nCount);
				// The static merge runs first, then the virtual hook lets a derived class change
				// the merged list.
				oConsolidatedItems = TransactionCacheItem.ConsolidateItems(oConsolidatedItems);
				ConsolidateItems(ref oConsolidatedItems);

				foreach (TransactionCacheItem oCachedItem in oConsolidatedItems)
				{
					m_oConnection.ExecuteCachedItem(oCachedItem);
				}
			}

			// Set even when there was nothing to send, so a later undo always rolls back and
			// begins again.
			m_bPartialFlushOccurred = true;

			// A failure part way through the loop leaves the index unchanged, so the same range is
			// sent again on retry.
			m_nTransactionCacheIndex = m_oTransactionCacheItems.Count;
		}

		#region IDisposable Members

		/// <summary>
		/// We are Disposable...
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		#endregion

		/// <summary>
		/// Our virtual dispose method that will reset our variables to null.
		/// </summary>
		/// <param name="bDisposing">Indicates if we are going through a dispose or finalize method.</param>
		protected virtual void Dispose(bool bDisposing)
		{
			// A repeated Dispose does nothing, and the finalizer path never touches managed state.
			if (!this.m_bDisposed)
			{
				// ok, not disposed yet
				if (bDisposing)
				{
					ClearTransactionCache();
					m_oConnection = null;
				}

				// Now to the unsharable objects, we do NOT dispose them, someone else does 
				//  and do not want to dispose what we did not create!
			}
			m_bDisposed = true;
		}

		/// <summary>
		/// Our destructor.
		/// </summary>
		~ObroViaMultiTransactionCache()
		{
			Dispose(false);
		}

		// Supporting protected and private methods to this object.

		/// <summary>
		/// This method is used to reset state prior to open being called by the client.
		/// </summary>
		public void OnOpen()
		{
			// Drops any transaction the connection still holds and returns to immediate mode, but
			// leaves the cached items as they are.
			m_oConnection.DisposeTransaction();
			CurrentStatementProcessingState = StatementProcessingState.ProcessImmediately;
		}

		/// <summary>
		/// This method is used to allow the inheritor (TransactionCacheFilter) to handle the 
		/// statement an executeStoredProcedure call if we can avoid caching the statements performed 
		/// thus lowering memory usage.
		/// </summary>
		/// <param name="strStatement"></param>
		/// <returns>True if the statement was handled by this method; no further processing should occur.  False if further processing should occur.</returns>
		protected virtual bool PreProcessStatement(string strStatement, IDorvolinParameterList oParameterList)
		{
			// There is no pre-processing at this level.
			return false;
		}

		#region Private members

		/// <summary>
		/// This is the statement processing state.
		/// We need to keep track of state in order to know when to cache and when to execute.
		/// IsInCachedTransaction tells us if we are in a cached transaction ... we also check to determine if the 
		/// server retry is a possibility.
		/// </summary>
		private StatementProcessingState CurrentStatementProcessingState { get { return m_eStatementProcessingState; } set { m_eStatementProcessingState = value; } }
		/// <summary>
		/// This is a helper property that indicates whether or not we should process statments immediately.
		/// </summary>
		private bool ProcessStatementsImmediately { get { return CurrentStatementProcessingState == StatementProcessingState.ProcessImmediately; } }
		/// <summary>
		/// This is a helper proeprty that indicates if statements should be processed immediately or palced in cache.
		/// </summary>
		private bool PlaceStatementsInCache { get { return CurrentStatementProcessingState == StatementProcessingState.PlaceInCache; } }

		/// <summary>
		/// This method is used to add the beginTransaction statement to the cache.
		/// </summary>
		private void AddBeginTransactionStatementToCache()
		{
			// Taken before the add, so it points at the begin statement itself.
			m_nBeginTransactionIndex = m_oTransactionCacheItems.Count;
			string strStatement = m_oConnection.FormatBeginTransaction();
			AddStatementToCache(strStatement);
			// We need to Execute begin transaction here so that any open objects in the toolkit
			// will have been opened in the transaction.  Rolling back the transaction will close them all properly.
			m_oConnection.ConnectionBeginTransaction();
			m_bIsInCachedTransaction = true;
			m_bIsLastItemInCacheBeginTx = true;
		}

		/// <summary>
		/// This method is used to add the commit statement to the cache.
		/// It also handles the case where there is otherwise nothing in the cachec except a begin transaciton directive in which
		/// case we do not cache the begin or commit request and simply kill the commit and execute a rollback transaction.
		/// </summary>
		private void AddCommitTransactionStatementToCache()
		{
			// There are no requests to execute when we call commit or roll back.  
			if (m_bIsLastItemInCacheBeginTx)
			{
				//Kill BeginTransaction since we have not done anything with it yet, we will rollback because we already executed 
				// a Begin on the server already and this closes any objects that have been previously opened by the toolkit.
				m_oTransactionCacheItems.RemoveRange(m_nBeginTransactionIndex, m_oTransactionCacheItems.Count - m_nBeginTransactionIndex);
				// The transaction that was already begun is rolled back instead of committed with
				// nothing in it.
				m_oConnection.ConnectionRollbackTransaction();
				m_bIsLastItemInCacheBeginTx = false;
				this.IsWaitingForCommit = false;
			}
			else
			{
				string strStatement = m_oConnection.FormatCommit();
				AddStatementToCache(strStatement);
				// Lets ResubmitTransactionCache know it must commit again after replaying.
				m_bCommitOccurred = true;
				// Execute commit.
				m_oConnection.ConnectionCommitTransaction();
			}
		}

		/// <summary>
		/// Adds a statement to the cache. The statement is assumed to NOT have partialflush occur.
		/// </summary>
		/// <param name="strStatement">The statement to cache.</param>
		private void AddStatementToCache(string strStatement)
		{
			AddStatementToCache(strStatement, false);
		}

        public void AddCachedItem(TransactionCacheItem oCachedItem, bool bPartialFlushOccurred)
        {
            // The size total is only reset by ClearTransactionCache.
            m_oTransactionCacheItems.Add(oCachedItem);
            m_nTotalCachedItemSize += oCachedItem.Size;

            // This has to be done AFTER the AddItem because the AddItEm will only have the
            // current transaction last request in it yet . . we need the last flush point to actually
            // include this request;

            if (bPartialFlushOccurred)
            {
                // Moves the flush point past this item because it already ran on the server.
                m_nTransactionCacheIndex = m_oTransactionCacheItems.Count;
            }

            m_bIsLastItemInCacheBeginTx = false;
        }

        /// <summary>
        /// This method is getting too difficult to overload and follow the logic.
        /// this method exists to preserve the old logic:
        /// AddStatementToCache(string strStatement, 
        ///						bool bPartialFlushOccurred)
        /// </summary>
        /// <param name="strStatement">The sql statement to cache.</param>
        /// <param name="bPartialFlushOccurred">If true, this is not the last statement.. this causes us to handle the cache a bit differently.. sigh...</param>
        private void AddStatementToCache(string strStatement, bool bPartialFlushOccurred)
		{
			if (strStatement.Length > 0)
			{
				// Add a delimiter to it.. like ; for Exec() statements, \r\n for statements and GO for FormatBatch.
				if (!strStatement.TrimEnd().EndsWith(m_strDelimiter))
				{
					strStatement = strStatement + m_strDelimiter;
				}

				TransactionCacheItem oCachedItem = new TransactionCacheItem(strStatement, CommandType.Text);
				AddCachedItem(oCachedItem, bPartialFlushOccurred);

				// This has to be done AFTER the AddItem because the AddItEm will only have the
				// current transaction last request in it yet . . we need the last flush point to actually
				// include this request;
				VerifyTransactionCacheSize();
			}
		}

		/// <summary>
		/// This method is for adding non-select statements to the cache.
		/// </summary>
		/// <param name="strStatement">The statement to add.</param>
		/// <param name="oParameterList">Any parameters that would be provided to formate the statement.</param>
		private void AddStatementToCache(string strStatement, IDorvolinParameterList oParameterList)
		{
			if (strStatement.Length > 0)
			{
				// Add a delimiter to it.. like ; for Exec() statements, \r\n for statements and GO for FormatBatch.
				if (!strStatement.TrimEnd().EndsWith(m_strDelimiter))
				{
					strStatement = strStatement + m_strDelimiter;
				}

				TransactionCacheItem oCachedItem = new TransactionCacheItem(strStatement, CommandType.Text, oParameterList);
				AddCachedItem(oCachedItem, false);

				VerifyTransactionCacheSize();
			}
		}

		/// <summary>
		/// This method is used to add items to the cache.
		/// </summary>
		/// <param name="strProcedure">The procedure name.</param>
		/// <param name="oParameterList">The parameters to format the procedure.</param>
		/// <param name="bAsReader">That the caller expects a reader.</param>
		protected virtual void AddProcedureToCache(string strProcedure, IDorvolinParameterList oParameterList, bool bAsReader)
		{
			AddProcedureToCache(strProcedure, oParameterList, bAsReader, false);
		}

		/// <summary>
		/// This method is used to add items to the cache.
		/// </summary>
		/// <param name="strProcedure">The procedure name.</param>
		/// <param name="oParameterList">The parameters to format the procedure.</param>
		/// <param name="bAsReader">That the caller expects a reader.</param>
		/// <param name="bPartialFlushOccurred">If a partial flush occured.</param>
		protected virtual void AddProcedureToCache(string strProcedure, IDorvolinParameterList oParameterList, bool bAsReader, bool bPartialFlushOccurred)
		{
			// execute stored procedure
			string strSQLStatement = m_oConnection.FormatStoredProcedure(strProcedure, oParameterList, bAsReader);
			AddStatementToCache(strSQLStatement, bPartialFlushOccurred);
		}

		/// <summary>
		/// Add the command to the cache
		/// </summary>
		/// <param name="oCommand">The command to cache.</param>
		protected virtual void AddCommandToCache(IDbCommand oCommand)
		{

			// Commands are not counted toward the size limit here unless TransactionCacheItem.Size
			// gives them a size.
			TransactionCacheItem oCachedItem = new TransactionCacheItem(oCommand);
			AddCachedItem(oCachedItem, false);
		}

		/// <summary>
		/// Private method to begin the transaction.
		/// </summary>
		private void BeginTransactionWrapper(bool bClearCache)
		{
			if (bClearCache)
			{
				// BeginTransaction always passes true, so a new transaction never inherits items
				// from an old one.
				ClearTransactionCache();
			}
			m_bCommitOccurred = false;
			m_bActionQuerySubmitted = false;
			AddBeginTransactionStatementToCache();
			CurrentStatementProcessingState = StatementProcessingState.PlaceInCache;
		}

		/// <summary>
		/// Private method to clear out the collection containing cached items.
		/// </summary>
		protected void ClearTransactionCache()
		{
			m_oTransactionCacheItems.Clear();
			m_nTotalCachedItemSize = 0;
			m_nTransactionCacheIndex = 0;
			m_bPartialFlushOccurred = false;
		}

		/// <summary>
		/// Method to set the action Query flag.
		/// </summary>
		private void SetActionQuerySubmitted()
		{
			// This should only be set once.
			if (!m_bActionQuerySubmitted)
			{
				m_bActionQuerySubmitted = true;
			}
		}

		/// <summary>
		/// This method will determine if the submitted request is safe to retry or not.
		/// </summary>
		/// <param name="strStatement">The sql statement to determine safety of.</param>
		/// <returns>False if the request has the potential to write/update or add to data missing.</returns>
		private bool SubmittedRequestIsRetrySafe(string strStatement)
		{
			// First verify that there are no inserts
			strStatement = strStatement.ToUpperInvariant();
			// Plain substring search, so a name that merely contains one of these words also
			// counts as unsafe.
			string[] strKeywords = { "INSERT", "UPDATE", "DELETE" };
			foreach (string strScan in strKeywords)
			{
				if (strStatement.IndexOf(strScan) >= 0)
				{
					return false;
				}
			}
			// Otherwise return that retry is safe.
			return true;
		}

		/// <summary>
		/// This method is used to check and see if we are in a state where our transaction can not be retried at which
		/// time we validate the action query flags and disable retries if necessary.  Additionally, we raise an exception
		/// if we disable retries if the user has configured this to be a bad situation and they wish counsel in this case.
		/// </summary>
		/// <param name="eErrorNumber">The error number to use if an exception is ultimately raised.</param>
		private void CheckAndThrowIfCanNotRetry(ObroViaErrorEnum eErrorNumber)
		{
			if (m_bActionQuerySubmitted && m_bCanRetry)
			{
				// Disable retries.
				m_bCanRetry = false;
				// load the config if we need to
				if (sm_oDorvolinConfig == null)
				{
					// Loaded once and shared through a static field by every instance.
					sm_oDorvolinConfig = new DorvolinConfig(DorvolinConfig.ActivationPassword);
				}
				// Check config to see if we want the user to know this .. :/
				if (sm_oDorvolinConfig.ThrowImmediatelyWhenCantRetry)
				{
					StringBuilder oSBMessage = new StringBuilder();
					oSBMessage.Append("Retries have been disabled!\r\n");
					oSBMessage.Append("You are attempting to execute a stored procedure ");
					oSBMessage.Append("with explicit locking within a transaction.\r\n");
					oSBMessage.Append(" OR \r\n");
					oSBMessage.Append("Two requests have been submitted inside a transaction that have ");
					oSBMessage.Append("manipulated data.  Most likely these requests are not ");
					oSBMessage.Append("repeatable.  Therefore, the transactions can not be retried.");
					string strMessage = oSBMessage.ToString();
					ObroViaException.Raise(eErrorNumber, strMessage);
				}
			}
		}

		/// <summary>
		/// This method is used to undo a partial flush to restore the environment.
		/// </summary>
		private void UndoPartialFlush()
		{
			// We may have errors here as a result of a network IO problem, so be careful and swallow exceptions here.
			if (m_bPartialFlushOccurred)
			{
				try
				{
					// Failures are swallowed because this runs inside catch blocks, where a new
					// exception would hide the original one.
					m_oConnection.ConnectionRollbackTransaction();
				}
				catch
				{ }
			}

			//Reset States
			m_nTransactionCacheIndex = 0;
			m_bPartialFlushOccurred = false;

			if (IsInCachedTransaction)
			{
				try
				{
					// Reopens a server transaction so later statements and the replay run inside
					// one.
					m_oConnection.ConnectionBeginTransaction();
				}
				catch
				{ }
			}
		}

		/// <summary>
		/// This method will determine if the cache is now too big and will cause a flush wiht retries
		/// disabled when that occurs.
		/// </summary>
		protected void VerifyTransactionCacheSize()
		{
			// Past 2,000,000 the cache is sent and emptied, which also removes what a resubmit
			// would need, so retries are turned off.
			if ((cm_nMaxCacheSize <= m_nTotalCachedItemSize) &&
				(!IsWaitingForCommit))
			{
				FlushTransactionCache(string.Empty);
				ClearTransactionCache();
				this.m_bCanRetry = false;
			}
		}

		/// <summary>
		/// This method is provided for use by inheritors of this class. 
		/// The inheritors need to override this method to perform there consolodation of items.
		/// </summary>
		/// <param name="oConsolidatedItems">The Consolidated list of Transaction Cache Items now in the cache.</param>
		protected virtual void ConsolidateItems(ref List<TransactionCacheItem> oConsolidatedItems) { }

		#endregion
	}
}
