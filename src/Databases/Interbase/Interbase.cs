/*
 * Wraps calls to Interbase stored procedures over OleDb and logs them to the Windows event log. A
 * caller builds an Interbase instance with a procedure name and connection, queues parameters with
 * the Add methods, then runs one of Select, SelectExecute or Execute. Each run opens a fresh
 * connection and asks AAA_VERSION_IN_PROC whether the procedure needs a version argument. It then
 * turns the queued list into positional ":NAME" placeholders and bound parameters, runs the
 * command and closes the connection. SQLTools reads the "Logging" setting to decide whether
 * failures alone, or every call, are written to the event log.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Collections;
using System.Configuration;
using System.Diagnostics;

namespace LANTERIX.Databases.Interbase {
	/// <summary>
	/// Holds one queued parameter; a _parSize of 0 means no size was given, and FillParameters then
	/// adds the parameter without a size.
	/// </summary>
	public class Pars {
		public string	_parName;
		public object	_parValue;
		public OleDbType	_parType;
		public int		_parSize = 0;

		public Pars() { }
		public Pars(string parName,object  parValue, OleDbType parType) {
			_parName = parName;
			_parValue = parValue;
			_parType = parType;
		}
		public Pars(string parName,object  parValue, OleDbType parType, int parSize) {
			_parName = parName;
			_parValue = parValue;
			_parType = parType;
			_parSize = parSize;
		}
	}
	public class SQLTools {
		/// <summary>
		/// Empty until read from the "Logging" app setting; the value is compared
		/// case-insensitively with "FULL" and "NORMAL".
		/// </summary>
		static string _Logging = "";
		static string _LoggingApplication = "";
		#region "static functions"
		public static bool LogFull { 
			get {
				// Loads the setting lazily on first read; while the setting is absent the field
				// stays empty, so it is checked again on every call.
				if (_Logging.Length == 0 && System.Configuration.ConfigurationManager.AppSettings["Logging"] != null) {
					_Logging = System.Configuration.ConfigurationManager.AppSettings["Logging"];
				}

				return (_Logging.ToUpper() == "FULL");
			}
		}
		public static bool LogNormal { 
			get {
				if (_Logging.Length == 0 && System.Configuration.ConfigurationManager.AppSettings["Logging"] != null) {
					_Logging = System.Configuration.ConfigurationManager.AppSettings["Logging"];
				}
				// FULL implies NORMAL, so errors are logged at either level and per-call detail
				// only at FULL.
				return (_Logging.ToUpper() == "FULL" || _Logging.ToUpper() == "NORMAL");
			}
		}


		/// <summary>
		/// Must run before LogError or LogInformational, because it sets the event source name they
		/// write under. It registers that source in the "LANTERIX" log if it is not there yet.
		/// </summary>
		public static void InitLogging() {
			if (System.Configuration.ConfigurationManager.AppSettings["Logging"] != null) {
				_Logging = System.Configuration.ConfigurationManager.AppSettings["Logging"];
				_LoggingApplication = System.Configuration.ConfigurationManager.AppSettings["LoggingApp"] ?? "";
			}
			if ( _LoggingApplication.Length > 0) {
				if (! System.Diagnostics.EventLog.SourceExists (_LoggingApplication)) {
					System.Diagnostics.EventLog.CreateEventSource (_LoggingApplication, "LANTERIX");
				}
			}
		}
		public static void LogError(string description) {
			EventLog myNewLog = new EventLog();
			myNewLog.Source = _LoggingApplication;
			myNewLog.WriteEntry(description,EventLogEntryType.Error);
		}
		public static void LogInformational(string description) {
			EventLog myNewLog = new EventLog();
			myNewLog.Source = _LoggingApplication;
			myNewLog.WriteEntry(description,EventLogEntryType.Information);
		}
		#endregion
	}
	public class Interbase : IDisposable
	{
		private OleDbConnection locConnection;
		string _connection = "ConnectionString";
		string _spName = "";
		string _version = "";
		bool _useAppSettings = true;
		/// <summary>
		/// Parameters are kept in call order and persist across runs on the same instance, so a
		/// second Select reuses them.
		/// </summary>
		ArrayList parameters = new ArrayList();
		//Constructor(s)
		public Interbase() {
		}
		public void Dispose() {
			if (locConnection != null) locConnection.Close();
		}
		public Interbase(string spName){
			_spName = spName.ToUpper();
		}
		public Interbase(string spName, string connection) {
			_spName = spName.ToUpper();
			// A "#" splits the argument into connection and version. For example, "MainDb#2.1"
			// gives connection "MainDb" and version "2.1".
			if (connection.IndexOf ("#") > -1) {
				_connection = connection.Substring (0, connection.IndexOf ("#"));
				_version = connection.Substring (connection.IndexOf ("#") +1);
			}else{
				_connection = connection;
			}
			// A value of 25 characters or fewer is taken as an app-settings key, as the default
			// "ConnectionString" (16 characters) is. A longer value is used directly as the
			// connection string.
			_useAppSettings = (_connection.Length <= 25);
		}
		public Interbase(string spName, string database, int kantoorId){
			_spName = spName.ToUpper();
			if (database.IndexOf ("#") > -1) {
				_connection = database.Substring (0, database.IndexOf ("#"));
				_version = database.Substring (database.IndexOf ("#") +1);
			}else{
				_connection = database;
			}
			_useAppSettings = (_connection.Length <= 25);
			// The office id becomes the first parameter, ahead of any added later.
			AddInteger ("PCRMKNT_ID", kantoorId);
		}

		//**************************************************************
		// Adding Params:
		//**************************************************************
		public void AddVersion(string version) {
			// The size of 10 matches the size used when OpenLocConnection inserts the version
			// itself.
			parameters.Add(new Pars("PAPP_VERSION",version,OleDbType.VarChar,10));
		}
		public void Add(string fieldName, object value, OleDbType fieldType){
			parameters.Add(new Pars(fieldName, value, fieldType));
		}
		public void Add(string fieldName, object value, OleDbType fieldType, int fieldLength){
			parameters.Add(new Pars(fieldName, value, fieldType, fieldLength));
		}
		public void AddInteger(string fieldName, object value){
			parameters.Add(new Pars(fieldName, value, OleDbType.Integer));
		}
		public void AddDecimal(string fieldName, object value){
			parameters.Add(new Pars(fieldName, value, OleDbType.Decimal));
		}
		public void AddIntegerFK(string fieldName, object value){
			// Zero is sent as DBNull, so an unset foreign key is stored as null. The value must be
			// a boxed int, or the cast throws.
			parameters.Add(new Pars(fieldName, ((int)value == 0) ? System.DBNull.Value:value, OleDbType.Integer));
		}
		public void AddVarChar(string fieldName, object value, int length){
			parameters.Add(new Pars(fieldName, value, OleDbType.VarChar, length));
		}
		public void AddDate(string fieldName, object Value){
			parameters.Add(new Pars(fieldName, Value, OleDbType.Date));
		}

		//************************************************************
		// Methods for executing commands
		//************************************************************
		private void OpenLocConnection() {
			// Any previous connection is closed and dropped, so every run works on a new
			// connection.
			if (locConnection != null) {
				if (locConnection.State != System.Data.ConnectionState.Closed) {
					try{locConnection.Close();} catch {locConnection = null;} finally {locConnection=null;}
				}
			}
			if (_useAppSettings) {
				locConnection = new OleDbConnection(ConfigurationManager.AppSettings[_connection].ToString());
			}else {
				locConnection = new OleDbConnection (_connection);
			}
			locConnection.Open();			
			// Any failure of this version query is swallowed, and the call then goes ahead without
			// inserting the version parameter.
			try {
				string	txtCMD = "select * from AAA_VERSION_IN_PROC (:PSPNAME) ";
				OleDbCommand	CMD = locConnection.CreateCommand();
				CMD.CommandType = CommandType.Text;
				CMD.CommandTimeout = 30;
				CMD.Parameters.Add("PSPNAME", OleDbType.VarChar, 254).Value = _spName;
				CMD.CommandText = txtCMD;
				DataSet	ds = new DataSet();
				OleDbDataAdapter	DA = new OleDbDataAdapter(CMD);
				DA.Fill (ds);
				// The version goes in front once; a later call on the same instance finds it there.
				if ((int)ds.Tables[0].Rows[0]["NEEDSVERSION"] == 1 && (parameters.Count == 0 || ((Pars)parameters[0])._parName != "PAPP_VERSION")) {
					parameters.Insert( 0,new Pars("PAPP_VERSION",_version,OleDbType.VarChar,10));
				}
				CMD.Dispose();
			}catch {}
			return;
		}
		/// <summary>
		/// Appends "(:A,:B)" to the query and adds the parameters in the same order, because the
		/// placeholders are bound by position. For example, PCRMKNT_ID and PNAME on "Select * from
		/// SP" give "Select * from SP(:PCRMKNT_ID,:PNAME)". With no parameters, the query is used
		/// unchanged.
		/// </summary>
		private void FillParameters(string query,ref OleDbCommand CMD) {
			if (parameters.Count > 0) {
				query += "(";
				for (int i=0;i<parameters.Count;i++) {
					query += ":" + ((Pars)parameters[i])._parName ;
					if (i< parameters.Count - 1) {
						query +=",";
					}
					if (((Pars)parameters[i])._parSize == 0) {
						CMD.Parameters.Add(((Pars)parameters[i])._parName, ((Pars)parameters[i])._parType).Value = ((Pars)parameters[i])._parValue;
					}else{
						CMD.Parameters.Add(((Pars)parameters[i])._parName, ((Pars)parameters[i])._parType,((Pars)parameters[i])._parSize).Value = ((Pars)parameters[i])._parValue;
					}
					
				}
				query += ")";
			}
			CMD.CommandText = query;
		}

		
		public DataSet Select() {
			DataSet	ds = new DataSet();
			Select(ref ds,String.Empty);
			return ds;
		}

		/// <summary>
		/// Fills the caller's DataSet, under the table name FillName when one is given, and also
		/// returns it. The connection is closed on success and on failure alike.
		/// </summary>
		public DataSet Select(ref DataSet ds, string FillName){
			String	txtCMD = "";
			if (_spName == ""){
				throw new Exception("Geen stored procedure naam opgegeven.");
			} 
			txtCMD = "Select * from " + _spName;

			// Must precede FillParameters, because it may insert the version at the front of the
			// parameter list.
			OpenLocConnection();
			OleDbCommand	CMD = locConnection.CreateCommand();
			CMD.CommandType = CommandType.Text;
			CMD.CommandTimeout = 30;
			FillParameters(txtCMD,ref CMD);
			try {
				OleDbDataAdapter	DA = new OleDbDataAdapter(CMD);
				if (FillName.Length > 0) {
					DA.Fill(ds,FillName);
				}else{
					DA.Fill(ds);
				}
			}catch(Exception ex){
				if (SQLTools.LogNormal) {
					SQLTools.LogError("Error excuting (SELECT) stored procedure \r\n" + ex.Message);
				}
				// Only the message is kept; the new exception carries neither the original type
				// nor its stack.
				throw new Exception(ex.Message);
			}finally{
				// At FULL logging, every call is recorded with its command text and each parameter
				// value, including failed calls, because this runs in finally.
				if (SQLTools.LogFull) {
					String message = "Stored Procedure Call (SELECT) \r\n" ;
					message += CMD.CommandText + "\r\n" ;
					foreach (OleDbParameter par in CMD.Parameters) {
						message += par.ParameterName + " -> " + Convert.ToString(par.Value) + "\r\n" ;
					}
					SQLTools.LogInformational(message);
				}
				locConnection.Close();
			}
			return ds;
		}
		/// <summary>
		/// The fields text is placed between Select and from as given.
		/// </summary>
		public DataSet Select(string fields){
			String	txtCMD = "";
			if (_spName == ""){
				throw new Exception("Geen stored procedure naam opgegeven.");
			}
			txtCMD = "Select " + fields + " from " + _spName;
			OpenLocConnection();
			OleDbCommand	CMD = locConnection.CreateCommand();
			CMD.CommandType = CommandType.Text;
			CMD.CommandTimeout = 30;
			FillParameters(txtCMD,ref CMD);
			DataSet	ds = new DataSet();
			try{
				OleDbDataAdapter	DA = new OleDbDataAdapter(CMD);
				DA.Fill(ds);
			}catch(Exception ex){
				if (SQLTools.LogNormal) {
					SQLTools.LogError("Error excuting (SELECT) stored procedure \r\n" + ex.Message);
				}
				throw new Exception(ex.Message);
			}finally{
				if (SQLTools.LogFull) {
					String message = "Stored Procedure Call (SELECT) \r\n" ;
					message += CMD.CommandText + "\r\n" ;
					foreach (OleDbParameter par in CMD.Parameters) {
						message += par.ParameterName + " -> " + Convert.ToString(par.Value) + "\r\n" ;
					}
					SQLTools.LogInformational(message);
				}
				locConnection.Close();
			}
			return ds;
		}
		/// <summary>
		/// Runs the procedure with "execute procedure" and returns whatever row set it yields as a
		/// DataSet.
		/// </summary>
		public DataSet SelectExecute() {
			String	txtCMD = "";
			if (_spName == ""){
				throw new Exception("Geen stored procedure naam opgegeven.");
			}
			txtCMD = "execute procedure " + _spName ;
			OpenLocConnection();
			OleDbCommand	CMD = locConnection.CreateCommand();
			CMD.CommandType = CommandType.Text;
			CMD.CommandTimeout = 30;
			FillParameters(txtCMD,ref CMD);
			DataSet	ds = new DataSet();
			
			try {
				OleDbDataAdapter	DA = new OleDbDataAdapter(CMD);
				DA.Fill(ds);
			}catch (Exception ex){
				if (SQLTools.LogNormal) {
					SQLTools.LogError("Error excuting (EXECUTE PROCEDURE) stored procedure \r\n" + ex.Message);
				}
				throw new Exception(ex.Message);
			}finally{
				if (SQLTools.LogFull) {
					String message = "Stored Procedure Call (EXECUTE PROCEDURE) \r\n" ;
					message += CMD.CommandText + "\r\n" ;
					foreach (OleDbParameter par in CMD.Parameters) {
						message += par.ParameterName + " -> " + Convert.ToString(par.Value) + "\r\n" ;
					}
					SQLTools.LogInformational(message);
				}
				locConnection.Close();
			}
			return ds;
		}
		/// <summary>
		/// Runs the given statement as is; queued parameters and the procedure name are not used.
		/// OpenLocConnection still runs the version check for the current procedure name.
		/// </summary>
		public DataSet SelectSQL(string sqlStatement) {
			OpenLocConnection();
			OleDbCommand	CMD = locConnection.CreateCommand();
			CMD.CommandType = CommandType.Text;
			CMD.CommandTimeout = 30;
			CMD.CommandText = sqlStatement;
			DataSet	ds = new DataSet();
			try {
				OleDbDataAdapter	DA = new OleDbDataAdapter(CMD);
				DA.Fill(ds);
			}catch (Exception ex){
				if (SQLTools.LogNormal) {
					SQLTools.LogError("Error excuting (EXECUTE PROCEDURE) stored procedure \r\n" + ex.Message);
				}
				throw new Exception(ex.Message);
			}finally{
				if (SQLTools.LogFull) {
					String message = "Stored Procedure Call (EXECUTE PROCEDURE) \r\n" ;
					message += CMD.CommandText + "\r\n" ;
					foreach (OleDbParameter par in CMD.Parameters) {
						message += par.ParameterName + " -> " + Convert.ToString(par.Value) + "\r\n" ;
					}
					SQLTools.LogInformational(message);
				}
				locConnection.Close();
			}
			return ds;
		}



		/// <summary>
		/// Runs the procedure for its side effects only; no result is read.
		/// </summary>
		public void Execute() {
			String	txtCMD = "";
			if (_spName == ""){
				throw new Exception("Geen stored procedure naam opgegeven.");
			}
			txtCMD = "execute procedure " + _spName ;
			OpenLocConnection();
			OleDbCommand	CMD = locConnection.CreateCommand();
			CMD.CommandType = CommandType.Text;
			CMD.CommandTimeout = 30;
			FillParameters(txtCMD,ref CMD);
			try {
				CMD.ExecuteNonQuery();
			}catch (Exception ex){
				if (SQLTools.LogNormal) {
					SQLTools.LogError("Error excuting (EXECUTE PROCEDURE) stored procedure \r\n" + ex.Message);
				}
				throw new Exception(ex.Message);
			}finally{
				if (SQLTools.LogFull) {
					String message = "Stored Procedure Call (EXECUTE PROCEDURE) \r\n" ;
					message += CMD.CommandText + "\r\n" ;
					foreach (OleDbParameter par in CMD.Parameters) {
						message += par.ParameterName + " -> " + Convert.ToString(par.Value) + "\r\n" ;
					}
					SQLTools.LogInformational(message);
				}
				locConnection.Close();
			}
			return;
		}
	}
}
