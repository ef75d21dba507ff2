/// <summary>
/// Holds one error or object record: its kind, object, database and schema names, an ordinal and a
/// message, each read and written through a Get/Set method pair with no checks.
/// </summary>
internal sealed class ErrorInfo
{
	private ErrorInfo.ObjectKind kind;
	private string objectName = string.Empty;
	private string databaseName = string.Empty;
	private string schemaName = string.Empty;
	/// <summary>
	/// The -1 and empty-string defaults never survive, since the only constructor assigns every
	/// field; a null argument is stored as null.
	/// </summary>
	private int ordinal = -1;
	private string message = string.Empty;

	public ErrorInfo(ErrorInfo.ObjectKind kind, string objectName, string databaseName, string schemaName, int ordinal, string message)
	{
		this.kind = kind;
		this.objectName = objectName;
		this.databaseName = databaseName;
		this.schemaName = schemaName;
		this.ordinal = ordinal;
		this.message = message;
	}

	internal string GetObjectName()
	{
		return this.objectName;
	}

	internal void SetObjectName(string value)
	{
		this.objectName = value;
	}

	internal string GetDatabaseName()
	{
		return this.databaseName;
	}

	internal void SetDatabaseName(string value)
	{
		this.databaseName = value;
	}

	internal string GetSchemaName()
	{
		return this.schemaName;
	}

	internal void SetSchemaName(string value)
	{
		this.schemaName = value;
	}

	internal ErrorInfo.ObjectKind GetKind()
	{
		return this.kind;
	}

	internal void SetKind(ErrorInfo.ObjectKind value)
	{
		this.kind = value;
	}

	internal int GetOrdinal()
	{
		return this.ordinal;
	}

	internal void SetOrdinal(int value)
	{
		this.ordinal = value;
	}

	internal string GetMessage()
	{
		return this.message;
	}

	internal void SetMessage(string value)
	{
		this.message = value;
	}

	/// <summary>
	/// Values are fixed explicitly: 0 to 14 carry an Error prefix and 15 to 28 do not, so each name
	/// keeps its number when stored as an int.
	/// </summary>
	internal enum ObjectKind : int
	{
		ErrorTable = 0,
		ErrorColumn = 1,
		ErrorIndex = 2,
		ErrorContentDatabase = 3,
		ErrorContentTable = 4,
		ErrorView = 5,
		ErrorFunction = 6,
		ErrorStoredProcedure = 7,
		ErrorTableTrigger = 8,
		ErrorDatabaseTrigger = 9,
		ErrorUserDefinedType = 10,
		ErrorDatabaseUser = 11,
		ErrorServerUser = 12,
		ErrorDatabaseRole = 13,
		ErrorServerRole = 14,
		Table = 15,
		Column = 16,
		Index = 17,
		ContentColumn = 18,
		View = 19,
		Function = 20,
		StoredProcedure = 21,
		TableTrigger = 22,
		DatabaseTrigger = 23,
		UserDefinedType = 24,
		DatabaseUser = 25,
		ServerUser = 26,
		DatabaseRole = 27,
		ServerRole = 28,
	}
}
