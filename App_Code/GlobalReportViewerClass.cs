// Stand-in for the project's lost GlobalReportViewerClass: the state through which the report pages hand their data to Reports/ReportViewer.aspx
// and Reports/ExcelExportReport.aspx, kept in the user's session so that each user opens the report that user generated.
using System.Collections.Generic;
using System.Web;
using Microsoft.Reporting.WebForms;

public static class GlobalReportViewerClass
{
    private static object Get(string name) => HttpContext.Current.Session["GlobalReportViewerClass." + name];
    private static void Set(string name, object value) => HttpContext.Current.Session["GlobalReportViewerClass." + name] = value;

    public static string ReportName { get => (string)Get(nameof(ReportName)); set => Set(nameof(ReportName), value); }
    public static string ReportFormat { get => (string)Get(nameof(ReportFormat)); set => Set(nameof(ReportFormat), value); }
    public static string ExcelFilePath { get => (string)Get(nameof(ExcelFilePath)); set => Set(nameof(ExcelFilePath), value); }
    public static string ExcelFileName { get => (string)Get(nameof(ExcelFileName)); set => Set(nameof(ExcelFileName), value); }
    public static ReportDataSource ReportDataSource1 { get => (ReportDataSource)Get(nameof(ReportDataSource1)); set => Set(nameof(ReportDataSource1), value); }
    public static ReportDataSource ReportDataSource2 { get => (ReportDataSource)Get(nameof(ReportDataSource2)); set => Set(nameof(ReportDataSource2), value); }
    public static ReportDataSource ReportDataSource3 { get => (ReportDataSource)Get(nameof(ReportDataSource3)); set => Set(nameof(ReportDataSource3), value); }
    public static ReportParameter objReportParameter { get => (ReportParameter)Get(nameof(objReportParameter)); set => Set(nameof(objReportParameter), value); }
    public static List<ReportParameter> objReportParameterList { get => (List<ReportParameter>)Get(nameof(objReportParameterList)); set => Set(nameof(objReportParameterList), value); }
    public static ReportParameter RpEmployeeHeaderText { get => (ReportParameter)Get(nameof(RpEmployeeHeaderText)); set => Set(nameof(RpEmployeeHeaderText), value); }
    public static ReportParameter RpEmpCodeHeaderText { get => (ReportParameter)Get(nameof(RpEmpCodeHeaderText)); set => Set(nameof(RpEmpCodeHeaderText), value); }
    public static ReportParameter RpEmpNameHeaderText { get => (ReportParameter)Get(nameof(RpEmpNameHeaderText)); set => Set(nameof(RpEmpNameHeaderText), value); }
    public static ReportParameter RpCompanyHeaderText { get => (ReportParameter)Get(nameof(RpCompanyHeaderText)); set => Set(nameof(RpCompanyHeaderText), value); }
    public static ReportParameter RpDepartmentHeaderText { get => (ReportParameter)Get(nameof(RpDepartmentHeaderText)); set => Set(nameof(RpDepartmentHeaderText), value); }
    public static ReportParameter RpCategoryHeaderText { get => (ReportParameter)Get(nameof(RpCategoryHeaderText)); set => Set(nameof(RpCategoryHeaderText), value); }
    public static ReportParameter RpTeamHeaderText { get => (ReportParameter)Get(nameof(RpTeamHeaderText)); set => Set(nameof(RpTeamHeaderText), value); }
    public static ReportParameter RpGradeHeaderText { get => (ReportParameter)Get(nameof(RpGradeHeaderText)); set => Set(nameof(RpGradeHeaderText), value); }
    public static ReportParameter RpEmploymentTypeHeaderText { get => (ReportParameter)Get(nameof(RpEmploymentTypeHeaderText)); set => Set(nameof(RpEmploymentTypeHeaderText), value); }
    public static ReportParameter RpDesignationHeaderText { get => (ReportParameter)Get(nameof(RpDesignationHeaderText)); set => Set(nameof(RpDesignationHeaderText), value); }
    public static ReportParameter RpPercentageText { get => (ReportParameter)Get(nameof(RpPercentageText)); set => Set(nameof(RpPercentageText), value); }
}
