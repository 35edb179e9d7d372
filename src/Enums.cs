namespace TormeLio
{
    /// <summary>
    /// Database types; the numbers are saved under the DatabaseType setting and key the saved
    /// connection strings (1 Access, 2 SQL Server, 3 MySQL).
    /// </summary>
    public enum DBTypes { NotSet = 0, MSAccess = 1, MSSQLSERVER = 2, MySQL = 3 }

    /// <summary>
    /// Results of the database calls. DB_NULL ("nothing was done") and NOERROR share one value:
    /// ConfigureDB answers DB_NULL when there is nothing to set up, which SetupDatabase reads as
    /// NOERROR.
    /// </summary>
    public enum DBResult
    {
        DB_NULL = 0,
        NOERROR = 0,
        DB_SUCCESS,
        OPEN_CONN_FAILED,
        SQLCOMMAND_FAILED,
        CREATETABLE_FAILED,
        CREATEPROC_FAILED
    }

    /// <summary>
    /// Tables in their CREATE TABLE order; DBComms.Tables holds their names at the same index.
    /// </summary>
    public enum DBTable
    {
        TBL_NULL = 0,
        TBL_RECEIVERS = 1,
        TBL_CHANNELS,
        TBL_ISSDATA,
        TBL_TEMPHUMDATA,
        TBL_WINDDATA,
        TBL_RAINDATA,
        TBL_LEAFSOILDATA,
        TBL_INSIDEDATA,
        TBL_DIAGNOSTICDATA,
        TBL_RAWDATA,
        TBL_RAWDATAMAPPING,
        TBL_DATATRANSFERLOOKUP = 12,
        TBL_CONFIG = 13
    }

    /// <summary>
    /// Display units; saved as their numbers under WindSpeedUnit, TempUnit, RainUnit, BarUnit and
    /// ElevationUnit.
    /// </summary>
    public enum Unit { mph, mps, kph, knots, Fahrenheit, Celsius, inches, mm, mb, hPa, feet, meters }

    public enum DateFormat { YMD, MDY, DMY }

    public enum TimeFormat { MODE12, MODE24 }

    /// <summary>
    /// Rain collector codes as the receiver stores them: 0 = 0.01 in, 1 = 0.2 mm, 2 = 0.1 mm.
    /// </summary>
    public enum RainCollectorSize { INCHES_1_100 = 0, MM_2 = 1, MM_1 = 2 }
}
