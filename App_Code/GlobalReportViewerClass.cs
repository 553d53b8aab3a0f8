// Stand-in for the project's lost GlobalReportViewerClass: static state through which the report pages hand their data to Reports/ReportViewer.aspx.
using System.Collections.Generic;
using Microsoft.Reporting.WebForms;

public static class GlobalReportViewerClass
{
    public static string ReportName;
    public static string ReportFormat;
    public static string ExcelFilePath;
    public static string ExcelFileName;
    public static ReportDataSource ReportDataSource1;
    public static ReportDataSource ReportDataSource2;
    public static ReportDataSource ReportDataSource3;
    public static ReportParameter objReportParameter;
    public static List<ReportParameter> objReportParameterList;
    public static ReportParameter RpEmployeeHeaderText;
    public static ReportParameter RpEmpCodeHeaderText;
    public static ReportParameter RpEmpNameHeaderText;
    public static ReportParameter RpCompanyHeaderText;
    public static ReportParameter RpDepartmentHeaderText;
    public static ReportParameter RpCategoryHeaderText;
    public static ReportParameter RpTeamHeaderText;
    public static ReportParameter RpGradeHeaderText;
    public static ReportParameter RpEmploymentTypeHeaderText;
    public static ReportParameter RpDesignationHeaderText;
    public static ReportParameter RpPercentageText;
}
