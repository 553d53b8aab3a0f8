using System;
using ralroNor;

// What the three export Generate handlers share: the report pages' date-range rule and a CSV field.
public static class ExportReport
{
    public static string DateRangeMessage(DateTime? FromDate, DateTime? ToDate)
    {
        if (FromDate == null || ToDate == null)
            return "Please Select FromDate and ToDate.";
        if (FromDate.Value.Date > ToDate.Value.Date)
            return "From Date should not be greater than To Date.";
        if (CommonFunction.DateDiff(DateInterval.Day, FromDate.Value, ToDate.Value) > 31)
            return "This report can be generated for maximum 31 days.";
        return "";
    }

    public static string CsvText(string value)
    {
        return value.Contains(",") || value.Contains("\"") ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
    }
}
