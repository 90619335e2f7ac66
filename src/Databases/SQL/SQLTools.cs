using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace LANTERIX.Databases.SQL
{
	/// <summary>
	/// Holds one parameter definition until FillParameters copies it onto a SqlCommand; a size of 0
	/// means no size is passed to ADO.NET.
	/// </summary>
	public class Pars
	{
		public string _parName;
		public object _parValue;
		public SqlDbType _parType;
		/// <summary>
		/// Zero is the sentinel for "no explicit size"; any nonzero value, including a negative
		/// one, is handed to Parameters.Add as the size.
		/// </summary>
		public int _parSize = 0;
		public bool _parOutput = false;

		public Pars(string parName, object parValue, SqlDbType parType)
		{
			_parName = parName;
			_parValue = parValue;
			_parType = parType;
		}

		public Pars(string parName, object parValue, SqlDbType parType, bool outputPar)
		{
			_parName = parName;
			_parValue = parValue;
			_parType = parType;
			_parOutput = outputPar;
		}

		public Pars(string parName, object parValue, SqlDbType parType, int parSize)
		{
			_parName = parName;
			_parValue = parValue;
			_parType = parType;
			_parSize = parSize;
		}

		public Pars(string parName, object parValue, SqlDbType parType, int parSize, bool outputPar)
		{
			_parName = parName;
			_parValue = parValue;
			_parType = parType;
			_parSize = parSize;
			_parOutput = outputPar;
		}
	}

	public class SQLTools
	{
		/// <summary>
		/// Cached setting value; an empty string means "not read yet", so the getters keep
		/// re-reading AppSettings until "Logging" is present.
		/// </summary>
		private static string _Logging = "";
		private static string _LoggingApplication = "";
		/// <summary>
		/// True only when the "Logging" setting is "FULL" in any letter case; with the setting
		/// absent this is always false.
		/// </summary>
		public static bool LogFull
		{
			get
			{
				if (_Logging.Length == 0 && ConfigurationSettings.AppSettings["Logging"] != null)
				{
					_Logging = ConfigurationSettings.AppSettings["Logging"];
				}
				return (_Logging.ToUpper() == "FULL");
			}
		}
		/// <summary>
		/// NORMAL logging is a subset of FULL: either value enables error logging, so FULL logs
		/// errors plus every call.
		/// </summary>
		public static bool LogNormal
		{
			get
			{
				if (_Logging.Length == 0 && ConfigurationSettings.AppSettings["Logging"] != null)
				{
					_Logging = ConfigurationSettings.AppSettings["Logging"];
				}
				return (_Logging.ToUpper() == "FULL" || _Logging.ToUpper() == "NORMAL");
			}
		}


		/// <summary>
		/// Must run before LogError or LogInformational, because they use _LoggingApplication as
		/// the event source and it stays empty until this has read "LoggingApp".
		/// </summary>
		public static void InitLogging()
		{
			if (ConfigurationSettings.AppSettings["Logging"] != null)
			{
				_Logging = ConfigurationSettings.AppSettings["Logging"];
				// "LoggingApp" is read only when "Logging" is also configured; without "Logging"
				// no event source is set up.
				if (ConfigurationSettings.AppSettings["LoggingApp"] != null)
				{
					_LoggingApplication = ConfigurationSettings.AppSettings["LoggingApp"];
				}
			}
			if (_LoggingApplication.Length > 0)
			{
				// Creating an event source normally needs administrative rights, so the existence
				// check keeps the create call from running on every start.
				if (!System.Diagnostics.EventLog.SourceExists(_LoggingApplication))
				{
					System.Diagnostics.EventLog.CreateEventSource(_LoggingApplication, "LANTERIX");
				}
			}
		}

		/// <summary>
		/// Writes with whatever source InitLogging set; callers only reach here when LogNormal or
		/// LogFull is true.
		/// </summary>
		public static void LogError(string description)
		{
			System.Diagnostics.EventLog El = new System.Diagnostics.EventLog();
			El.Source = _LoggingApplication;
			El.WriteEntry(description, System.Diagnostics.EventLogEntryType.Error);
		}

		public static void LogInformational(string description)
		{
			System.Diagnostics.EventLog El = new System.Diagnostics.EventLog();
			El.Source = _LoggingApplication;
			El.WriteEntry(description, System.Diagnostics.EventLogEntryType.Information);
		}
	}


	/// <summary>
	/// Wraps one stored procedure call; parameters accumulate in the instance and are re-added to a
	/// new command on every Select, Execute or ExecuteRetVal.
	/// </summary>
	public class SQL
	{

		/// <summary>
		/// Local connection object
		/// </summary>
		private SqlConnection locConnection;

		/// <summary>
		/// Label name in clconfig file for the database name/
		/// </summary>
		/// <remarks>
		/// Default value is "ConnectionString";
		/// </remarks>
		private string _connection = "ConnectionString";

		// Stored procedure name
		private string _spName = "";

		// Collection with parameters
		private System.Collections.ArrayList parameters = new System.Collections.ArrayList();


		public SQL(string spName)
		{
			_spName = spName;
		}

		public SQL(string spName, string connection)
		{
			_spName = spName;
			_connection = connection;
		}


		/// <summary>
		/// Adds Non-Integer parameter to parameter list
		/// </summary>
		/// <param name="fieldName">Field name in stored procedure</param>
		/// <param name="value">Value passed to stored procedure field</param>
		/// <param name="fieldType">Field type in stored procedure</param>
		/// <remarks>
		/// Stores parameter in collection for later use
		/// </remarks>
		public void Add(string fieldName, object value, SqlDbType fieldType)
		{
			parameters.Add(new Pars(fieldName, value, fieldType));
		}

		/// <summary>
		/// Adds Non-Integer output parameter to parameter list
		/// </summary>
		/// <param name="fieldName">Field name in stored procedure</param>
		/// <param name="value">Value passed to stored procedure field</param>
		/// <param name="fieldType">Field type in stored procedure</param>
		/// <remarks>
		/// Stores parameter in collection for later use
		/// </remarks>
		public void AddOutput(string fieldName, object value, SqlDbType fieldType)
		{
			parameters.Add(new Pars(fieldName, value, fieldType, true));
		}

		/// <summary>
		/// Adds Non-Integer parameter to parameter list
		/// </summary>
		/// <param name="fieldName">Field name in stored procedure</param>
		/// <param name="value">Value passed to stored procedure field</param>
		/// <param name="fieldType">Field type in stored procedure</param>
		/// <param name="fieldLength">Length of field</param>
		/// <remarks>
		/// Stores parameter in collection for later use
		/// </remarks>
		public void Add(string fieldName, object value, SqlDbType fieldType, int fieldLength)
		{
			parameters.Add(new Pars(fieldName, value, fieldType, fieldLength));
		}

		/// <summary>
		/// Adds Non-Integer output parameter to parameter list
		/// </summary>
		/// <param name="fieldName">Field name in stored procedure</param>
		/// <param name="value">Value passed to stored procedure field</param>
		/// <param name="fieldType">Field type in stored procedure</param>
		/// <param name="fieldLength">Length of field</param>
		/// <remarks>
		/// Stores parameter in collection for later use
		/// </remarks>
		public void AddOutput(string fieldName, object value, SqlDbType fieldType, int fieldLength)
		{
			parameters.Add(new Pars(fieldName, value, fieldType, fieldLength, true));
		}

		/// <summary>
		/// Adds integer parameter (Foreign key of index field) to parameter list
		/// </summary>
		/// <param name="fieldName">Field name in stored procedure</param>
		/// <param name="value">Value passed to stored procedure field</param>
		/// <remarks>
		/// Stores parameter in collection for later use
		/// </remarks>
		public void AddInteger(string fieldName, object value)
		{
			parameters.Add(new Pars(fieldName, value, SqlDbType.Int));
		}


		/// <summary>
		/// Adds integer parameter (Foreign key of index field without missing foreign key=0)
		/// </summary>
		/// <param name="fieldName">Field name in stored procedure</param>
		/// <param name="value">Value passed to stored procedure field</param>
		/// <remarks>
		/// Stores parameter in collection for later use
		/// </remarks>
		public void AddIntegerFK(string fieldName, object value)
		{
			// Maps a 0 key to DBNull so the column gets NULL rather than a foreign key of 0. The
			// value must be a boxed int; any other type throws on the cast, and null throws as
			// well.
			parameters.Add(new Pars(fieldName, ((int)value == 0 ? System.DBNull.Value : value), SqlDbType.Int));
		}

		/// <summary>
		/// Adds VarChar (string) parameter (Foreign key of index field} to parameter list
		/// </summary>
		/// <param name="fieldName">Field name in stored procedure</param>
		/// <param name="value">Value passed to stored procedure field</param>
		/// <param name="length">Maximum length of string</param>
		/// <remarks>
		/// Stores parameter in collection for later use
		/// </remarks>
		public void AddVarChar(string fieldName, object value, int length)
		{
			parameters.Add(new Pars(fieldName, value, SqlDbType.VarChar, length));
		}

		/// <summary>
		/// Opens the database connection
		/// </summary>
		private void OpenLocConnection()
		{
			// Any earlier open connection is closed and dropped before a new one is made, so one
			// instance holds at most one connection.
			if (locConnection != null)
			{
				if (locConnection.State != ConnectionState.Closed)
				{
					try { locConnection.Close(); }
					finally { locConnection = null; }
				}
			}

			try
			{
				if (ConfigurationSettings.AppSettings[_connection] != null)
				{
					locConnection = new SqlConnection(ConfigurationSettings.AppSettings[_connection]);
				}
				else
				{
					locConnection = new SqlConnection(_connection);
				}
				// Open failures are logged and rethrown, so the caller gets the real cause.
				locConnection.Open();
			}
			catch (Exception ex)
			{
				if (SQLTools.LogNormal )
				{
					SQLTools.LogError("Error establishing database connection \r\n" + ex.Message);
				}
				throw;
			}
		}

		/// <summary>
		/// Loads all parameters in command object
		/// </summary>
		/// <param name="CMD"></param>
		private void FillParameters(ref SqlCommand CMD)
		{
			if (parameters.Count > 0)
			{
				SqlParameter tmpSqlPar;
				for (int intPtr = 0; intPtr < parameters.Count; intPtr++)
				{
					// A zero size uses the Add overload without size, so ADO.NET infers the size;
					// a nonzero size is passed through as given.
					if (((Pars)parameters[intPtr])._parSize == 0)
					{
						tmpSqlPar = CMD.Parameters.Add(((Pars)parameters[intPtr])._parName,
							((Pars)parameters[intPtr])._parType);
						tmpSqlPar.Value = ((Pars)parameters[intPtr])._parValue;
						if (((Pars)parameters[intPtr])._parOutput)
						{
							// Only Output is set here, never InputOutput, so the value given for
							// an output parameter is not sent to the procedure.
							tmpSqlPar.Direction = ParameterDirection.Output;
						}
					}
					else
					{
						tmpSqlPar = CMD.Parameters.Add(((Pars)parameters[intPtr])._parName,
							((Pars)parameters[intPtr])._parType, ((Pars)parameters[intPtr])._parSize);
						tmpSqlPar.Value = ((Pars)parameters[intPtr])._parValue;
						if (((Pars)parameters[intPtr])._parOutput)
						{
							tmpSqlPar.Direction = ParameterDirection.Output;
						}
					}
				}

			}
		}

		/// <summary>
		/// Executes a query on the current connection with the 
		/// parameters laid down in the query and returns a DataSet 
		/// containing the recordset.
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet Select()
		{
			System.Exception ee;

			if (_spName == "")
			{
				ee = new System.Exception("Geen stored procedure naam opgegeven.");
			}

			//==============================================
			OpenLocConnection();
			// Command text is the stored procedure name and the timeout is fixed at 30 seconds;
			// the parameters added earlier are bound in list order.
			SqlCommand CMD = locConnection.CreateCommand();

			//==============================================
			CMD.CommandText = _spName;
			CMD.CommandType = CommandType.StoredProcedure;
			CMD.CommandTimeout = 30;

			FillParameters(ref CMD);

			//==============================================
			// Create a data adapter with the query we're going to run.
			//--------------------------------
			DataSet DS = new DataSet();
			try
			{
				SqlDataAdapter da = new SqlDataAdapter(CMD);
				//==============================================
				// Using (by default) the name "Table" as the name for your DataTable, fill the 
				// DataSet with the contents of your query.  
				//--------------------------------
				da.Fill(DS);
			}
			catch (Exception ex)
			{
				// Query errors are logged and then thrown to the caller.
				ee = new System.Exception(ex.Message);
				if (SQLTools.LogNormal) SQLTools.LogError( "Error excuting (SELECT) stored procedure \r\n" +  ex.Message);
				throw ee;
			}
			finally
			{
				// In FULL mode the call is logged after it runs, success or failure, with each
				// parameter value converted to text; a null value shows as an empty string.
				if (SQLTools.LogFull )
				{
					string strCall = "Stored Procedure Call (SELECT) \r\n";
					strCall += CMD.CommandText + "\r\n";
					foreach (SqlParameter sqlPar in CMD.Parameters)
					{
						strCall += sqlPar.ParameterName + " -> " + Convert.ToString(sqlPar.Value) + "\r\n";
					}
					SQLTools.LogInformational(strCall);
				}
				locConnection.Close();
			}
			//==============================================
			return DS;
		}

		/// <summary>
		/// Runs the given text as an ad-hoc query. No stored parameters are bound, so the text is
		/// run exactly as passed.
		/// </summary>
		public DataSet SelectSQL(string sql)
		{
			System.Exception ee;

			// The check looks at _spName even though this method runs the sql argument; the
			// SQL(string) constructor still needs some name.
			if (_spName == "")
			{
				ee = new System.Exception("Geen stored procedure naam opgegeven.");
			}

			//==============================================
			OpenLocConnection();
			SqlCommand CMD = locConnection.CreateCommand();

			//==============================================
			CMD.CommandText = sql;
			CMD.CommandType = CommandType.Text;
			CMD.CommandTimeout = 30;

			//==============================================
			// Create a data adapter with the query we're going to run.
			//--------------------------------
			DataSet DS = new DataSet();
			try
			{
				SqlDataAdapter da = new SqlDataAdapter(CMD);
				//==============================================
				// Using (by default) the name "Table" as the name for your DataTable, fill the 
				// DataSet with the contents of your query.  
				//--------------------------------
				da.Fill(DS);
			}
			catch (Exception ex)
			{
				ee = new System.Exception(ex.Message);
				if (SQLTools.LogNormal) SQLTools.LogError("Error excuting (SELECT) stored procedure \r\n" + ex.Message);
				throw ee;
			}
			finally
			{
				if (SQLTools.LogFull)
				{
					string strCall = "Stored Procedure Call (SELECT) \r\n";
					strCall += CMD.CommandText + "\r\n";
					foreach (SqlParameter sqlPar in CMD.Parameters)
					{
						strCall += sqlPar.ParameterName + " -> " + Convert.ToString(sqlPar.Value) + "\r\n";
					}
					SQLTools.LogInformational(strCall);
				}
				locConnection.Close();
			}
			//==============================================
			return DS;
		}


		/// <summary>
		/// Executes a query or stored procedure on the current 
		/// connection with the specified parameters laid down in the query.
		/// </summary>
		public void Execute()
		{
			System.Exception ee;

			if (_spName == "")
			{
				ee = new System.Exception("Geen stored procedure naam opgegeven.");
			}

			//==============================================
			OpenLocConnection();
			SqlCommand CMD = locConnection.CreateCommand();

			//==============================================
			CMD.CommandText = _spName;
			CMD.CommandType = CommandType.StoredProcedure;
			CMD.CommandTimeout = 30;

			FillParameters(ref CMD);

			//==============================================
			try
			{
				CMD.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				ee = new System.Exception(ex.Message);
				if (SQLTools.LogNormal) SQLTools.LogError("Error excuting (EXECUTE) stored procedure \r\n" + ex.Message);
				throw ee;
			}
			finally
			{
				if (SQLTools.LogFull)
				{
					string strCall = "Stored Procedure Call (EXECUTE) \r\n";
					strCall += CMD.CommandText + "\r\n";
					foreach (SqlParameter sqlPar in CMD.Parameters)
					{
						strCall += sqlPar.ParameterName + " -> " + Convert.ToString(sqlPar.Value) + "\r\n";
					}
					SQLTools.LogInformational(strCall);
				}
				locConnection.Close();
			}

		}

		/// <summary>
		/// Executes a query on the current connection with the 
		/// parameters laid down in the query and returns an int
		/// </summary>
		/// <returns>int</returns>
		public int ExecuteRetVal()
		{
			// A failed call throws from ExecuteRetVal(string) with the procedure's error.
			return (int)ExecuteRetVal("@RETURN_VALUE");
		}

		/// <summary>
		/// Executes a query on the current connection with the 
		/// parameters laid down in the query and returns the value
		/// of the given parameter
		/// </summary>
		/// <returns>object</returns>
		public object ExecuteRetVal(string returnField)
		{
			System.Exception ee;

			if (_spName == "")
			{
				ee = new System.Exception("Geen stored procedure naam opgegeven.");
			}

			//==============================================
			OpenLocConnection();
			SqlCommand CMD = locConnection.CreateCommand();

			//==============================================
			CMD.CommandText = _spName;
			CMD.CommandType = CommandType.StoredProcedure;
			CMD.CommandTimeout = 30;

			FillParameters(ref CMD);
			
			//==============================================
			CMD.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

			//==============================================
			try
			{
				CMD.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				ee = new System.Exception(ex.Message);
				if (SQLTools.LogNormal) SQLTools.LogError("Error excuting (EXECUTERETVAL) stored procedure \r\n" + ex.Message);
				throw ee;
			}
			finally
			{
				if (SQLTools.LogFull)
				{
					string strCall = "Stored Procedure Call (EXECUTERETVAL) \r\n";
					strCall += CMD.CommandText + "\r\n";
					foreach (SqlParameter sqlPar in CMD.Parameters)
					{
						strCall += sqlPar.ParameterName + " -> " + Convert.ToString(sqlPar.Value) + "\r\n";
					}
					SQLTools.LogInformational(strCall);
				}
				locConnection.Close();
			}

			//==============================================
			return CMD.Parameters[returnField].Value;
		}
	}
}
