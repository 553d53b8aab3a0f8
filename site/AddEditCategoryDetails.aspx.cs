/*
 * Builds an ASP.NET Web Forms page that creates or edits one attendance category, meaning its
 * overtime, grace time, weekly-off, half-day, absent, comp-off and late/early leave-deduction
 * rules. On the first request, Page_Load fills the leave-type and flexible-shift combo boxes and
 * then, unless the CategoryId query value is "0", copies the stored category into the controls.
 * Clicking Save reads every control into a Hashtable keyed by field name and passes it, together
 * with a filter string, to CategoryManagement.AddorEditCategory. An empty filter is used when the
 * id is "0", and " CategoryId=n" is used otherwise. On success the page registers a client call to
 * CloseAndRebind; on failure it shows the returned text in a RadAlert.
 */
using System;
using System.Collections;
using ralroNor;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using Telerik.Web.UI;

public partial class AddEditCategoryDetails : System.Web.UI.Page
{
    #region --Global--

    string PreviousEmployeeCodeInDevive = "";

    static MasterDetail objMasterSettingsDetail = null;
    static string oldFromDate = "";
    static string oldToDate = "";

    #endregion
    #region Page Event
    protected void Page_Load(object sender, EventArgs e)
    {
            // Stored values are loaded only on the first request. Page_Load runs before the Save
            // click handler, so reloading on postback would overwrite the user's edits with the
            // stored values before SaveCategoryDetails reads the controls.
            if (!IsPostBack)
            {
                // The combo boxes are filled before LoadCategoryDetails runs because that method
                // sets SelectedValue on the leave-type combos. A value can only be selected if the
                // matching item already exists in the list.
                LoadLeaveType();
                LoadFlexibleShift();
                // A CategoryId of "0" means a new category, so the controls keep their markup
                // defaults. Any other value is treated as an existing id and loaded.
                if (!Request.QueryString["CategoryId"].Equals("0"))
                {
                    LoadCategoryDetails(Request.QueryString["CategoryId"].ToString());
                }

            }
    }
    #endregion

    #region Control Event
 
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        // The same query-string id used by Page_Load decides the outcome. "0" makes
        // SaveCategoryDetails send an empty filter, and any other id sends a filter on that id.
        SaveCategoryDetails(Request.QueryString["CategoryId"].ToString());
    }
    #endregion

    #region Helper Method
    /// <summary>
    /// Validates two numeric inputs, gathers every setting into a Hashtable, and hands it to
    /// AddorEditCategory. Most on/off settings are stored as 0 or 1, and most text values are
    /// passed through as typed. If a validation check fails or the save returns no "success" text,
    /// the method stops after showing an alert.
    /// </summary>
    private void SaveCategoryDetails(string CategoryId)
    {
        string filter = string.Empty;
        Hashtable info = new Hashtable();

        // For an existing category, the filter names the row to update. For "0" it stays empty.
        if (CategoryId != "0")
        {
           int categoryIdValue;
           // The id is parsed to an int so that the filter text holds only a number. For example,
           // "12" gives " CategoryId=12", while a non-numeric id leaves the value at 0 and gives "
           // CategoryId=0".
           int.TryParse(CategoryId, out categoryIdValue);
           filter= " CategoryId=" + categoryIdValue.ToString();
        }

        if (this.rbtn_IsDeductLateByLeave.Checked == true && CommonFunction.IsValidNumeric(txt_DeductLateByLeaveLateFor.Text) == false)
        {
            MessageBox("Please enter Deduct Leave if Late by as a valid numeric value.", "Failure");
            return;
        }

        if (this.rbtn_IsDeductEarlyByLeave.Checked == true && CommonFunction.IsValidNumeric(txt_DeductEarlyByLeaveEarlyFor.Text) == false)
        {
            MessageBox("Please enter Deduct Leave if Early by as a valid numeric value.", "Failure");
            return;
        }

        // The raw query-string id goes into the table, while the filter above uses the parsed
        // number.
        info.Add("CategoryId", CategoryId);
        info.Add("CategoryName", txt_CategotyName.Text.Trim());
        info.Add("CategorySName", txt_ShortName.Text.Trim());
        info.Add("OTFormula", drp_OTFormula.Text);
        // An empty box is stored as "0", and any other text is passed through unchanged. The MaxOT
        // and the two grace-time values on the next lines follow the same pattern.
        info.Add("MinOT", txt_MinOT.Text == "" ? "0" : txt_MinOT.Text);
        // Convert.ToInt32 turns the checkbox state into 1 for checked and 0 for unchecked. The
        // same pattern is used for the other Is... flags below.
        info.Add("IsMaxOT", Convert.ToInt32(chk_IsMaxOT.Checked));
        info.Add("MaxOT", txt_MaxOT.Text == "" ? "0" : txt_MaxOT.Text);
        info.Add("IsConsiderFirstAndLastPunch", Convert.ToInt32(chk_IsConsiderFirstAndLastPunch.Checked));
        info.Add("GraceTimeForLateComing", (mtxt_LateGoingGraceTime.Text == "" ? "0" : mtxt_LateGoingGraceTime.Text));
        info.Add("GracetimeForEarlyGoing", (mtxt_GraceTimeEarlyGoing.Text == "" ? "0" : mtxt_GraceTimeEarlyGoing.Text));
        info.Add("IsNeglectLastInPunch", Convert.ToInt32(chk_NeglectLastPunch.Checked));
        info.Add("IsWeeklyOff1", Convert.ToInt32(chk_IsWeeklyOff1.Checked));
        info.Add("WeeklyOff1Day", drp_WeeklyOff1.Text);
        info.Add("IsWeeklyOff2", Convert.ToInt32(chk_IsWeeklyOff2.Checked));
        info.Add("WeeklyOff2Day", drp_WeeklyOff2.Text);
        info.Add("IsConsiderEarlyComingPunch", Convert.ToInt32(chk_IsConsiderEarlyPunch.Checked));
        info.Add("IsConsiderLateGoingPunch", Convert.ToInt32(chk_IsConsiderLateGoingPunch.Checked));
        info.Add("IsDeductBreakHourFromD", Convert.ToInt32(chk_IsDeductBreakHours.Checked));
        info.Add("IsRoundOTtoNearestHour", Convert.ToInt32(chk_IsRoundOTtoNearestHour.Checked));
        info.Add("IsConMissPunchInPrAb", Convert.ToInt32(chk_IsConMissPunchInPrAb.Checked));
        info.Add("IsCheckMissPunchForAll", Convert.ToInt32(chk_IsCheckMissPunchForAll.Checked));
        info.Add("IsCHalfForLessD", Convert.ToInt32(chk_IsCalculateHalfDay.Checked));
        // The minutes value is sent only while its checkbox is checked; otherwise "0" is stored
        // whatever the box contains. For example, if the box holds 240 and the checkbox is
        // cleared, "0" is saved. The other paired flag and minutes entries follow the same rule.
        info.Add("CHalfForLessDMins", chk_IsCalculateHalfDay.Checked == true ? txt_HalfDayMins.Text : "0");
        info.Add("IsCAbsentDisLessThan", Convert.ToInt32(chk_IsCalculateAbsent.Checked));
        info.Add("CAbsentDisLessThanMins", chk_IsCalculateAbsent.Checked == true ? txt_AbsentDayMin.Text : "0");
        info.Add("ISCHALFFORLESSD_P", Convert.ToInt32(chk_IsPartialCalculateHalfDay.Checked));
        info.Add("CHalfForLessDMins_P", chk_IsPartialCalculateHalfDay.Checked == true ? txt_PartialHalfDayMin.Text : "0");
        info.Add("IsCAbsentDisLessThan_P", Convert.ToInt32(chk_IsPartialAbsent.Checked));
        info.Add("CAbsentDisLessThanMins_P", chk_IsPartialAbsent.Checked == true ? txt_PartialDayAbsentMin.Text : "0");
        info.Add("IsPrefixMarkWOAndHAbsent", Convert.ToInt32(chk_MarkWeeklyOff_HolidayAbsent.Checked));
        info.Add("IsSuffixMarkWOAndHAbsent", Convert.ToInt32(chk_IsMarkWeeklyOff_HolidayAbsentSuffix.Checked));
        info.Add("IsBothMarkWOAndHAbsent", Convert.ToInt32(chk_MarkWeeklyOff_HolidayAbsentBoth.Checked));
        info.Add("ConsiderWP_HPInOT", Convert.ToInt32(Chk_ConsiderWP_HPInOT.Checked));
        info.Add("IsDeductBreakDuInOTWOHP", Convert.ToInt32(chk_IsDeductBreakDuInOTWOHP.Checked));
        info.Add("IsMark", Convert.ToInt32(chk_MarkLateAbsent.Checked));
        info.Add("IsCalLateEarlyForAbsent", Convert.ToInt32(chk_IsCalLateEarlyForAbsent.Checked));
        info.Add("IsMarkWOPHOP", Convert.ToInt32(chk_IsMarkWOPHOP.Checked));
        info.Add("IsMarkWOAHOAforLDur", Convert.ToInt32(chk_IsMarkWOAHOAforLDur.Checked));
        info.Add("IsUseHHmmss", Convert.ToInt32(chk_IsUseHHmmss.Checked));
        info.Add("IsLateEarlyInStatus", Convert.ToInt32(chk_IsLateEarlyInStatus.Checked));
        info.Add("AbsentType", drp_MarkLateAbsent.Text);
        info.Add("LateDay", drp_NumberOfDays.Text);
        info.Add("IsMarkHalfDay_LateBy", Convert.ToInt32(rbtn_IsMarkHalfDayLateBy.Checked));
        info.Add("MarkHalfDay_LateByMins", rbtn_IsMarkHalfDayLateBy.Checked == true ? txt_LateByMin.Text : "0");
        info.Add("IsMarkHalfDay_EarlyGoing", Convert.ToInt32(chk_IsIsMarkHalfDay.Checked));
        info.Add("MarkHalfDay_EarlyGoing", chk_IsIsMarkHalfDay.Checked == true ? txt_EarlyByMin.Text : "0");
        info.Add("ForSinglePunch", drp_ForSinglePunch.Text);

        info.Add("IsCalculateHalfCompOff", Convert.ToInt32(chk_CalculateHalfCompOff.Checked));
        info.Add("IsContiLateByWithEarlyBy", Convert.ToInt32(chk_IsContiLateByWithEarlyBy.Checked));
        info.Add("IsCalculateNoCompOff", Convert.ToInt32(chk_CalculateNoCompOff.Checked));
        info.Add("CalculateHalfCompOffMins", chk_CalculateHalfCompOff.Checked == true ? txt_CalculateHalfCompOffMins.Text : "0");
        info.Add("CalculateNoCompOffMins", chk_CalculateNoCompOff.Checked == true ? txt_CalculateNoCompOffMins.Text : "0");
        // The RecordStatus entry is always saved as "1", for both new and existing categories.
        info.Add("RecordStatus", "1");

        // Builds a comma list of the checked second-weekly-off options, each followed by a comma.
        // Checking options 1 and 3 gives "1,3,", and checking none gives "". LoadCategoryDetails
        // reads this list back by splitting on commas.
        string strWeeklyOff2Days = "";
        if (chk_IsWeeklyOff2_1.Checked == true)
        {
            strWeeklyOff2Days += "1,";
        }
        if (chk_IsWeeklyOff2_2.Checked == true)
        {
            strWeeklyOff2Days += "2,";
        }
        if (chk_IsWeeklyOff2_3.Checked == true)
        {
            strWeeklyOff2Days += "3,";
        }
        if (chk_IsWeeklyOff2_4.Checked == true)
        {
            strWeeklyOff2Days += "4,";
        }
        if (chk_IsWeeklyOff2_5.Checked == true)
        {
            strWeeklyOff2Days += "5,";
        }

        info.Add("WeeklyOff2Days", strWeeklyOff2Days);
        info.Add("LateEarlyRecurringType", this.drp_LateEarlyRecurringType.Text);
        // The ?: form gives the same 0 or 1 as Convert.ToInt32 on the Checked value.
        info.Add("IsPerformSameConsecutiveLate", this.chk_IsPerformSameConsecutiveLate.Checked ? 1 : 0);
        info.Add("IsDeductCon_Le_Ab_LateByDays", this.chk_IsDeductCon_Le_Ab_LateByDays.Checked ? 1 : 0);
        info.Add("IsDeductContiLateLeave", this.rbtn_DeductLeaveforContinuous.Checked ? 1 : 0);
        info.Add("DeductContiLateLeaveDay", this.drp_DeductLeaveDayforContinuous.Text);
        // The leave-type entries take the combo's SelectedValue, so they hold the item values that
        // LoadLeaveType bound, not the displayed text.
        info.Add("DeductContiLateLeaveType1", this.drp_DeductContiLateLeaveType1.SelectedValue.ToString());
        info.Add("DeductContiLateLeaveType2", this.drp_DeductContiLateLeaveType2.SelectedValue.ToString());
        info.Add("DeductContiLateLeaveType3", this.drp_DeductContiLateLeaveType3.SelectedValue.ToString());
        info.Add("DeductContiLateLeaveLateFor", this.drp_DeductContiLateLeaveLateFor.Text);
        info.Add("TotalDurationFormula", this.drp_TotalDurationFormula.Text);
        info.Add("WorkDurationFormula", this.drp_WorkDurationFormula.Text);
        info.Add("IsDeductCon_Le_Ab_EarlyByDays", this.chk_IsDeductCon_Le_Ab_EarlyByDays.Checked ? 1 : 0);
        info.Add("IsMarkConEarly", this.chk_IsMarkConEarly.Checked ? 1 : 0);
        info.Add("AbsentTypeConEarly", this.drp_AbsentTypeConEarly.Text);
        info.Add("ConEarlyDay", this.drp_ConEarlyDay.Text);
        info.Add("IsPerformSameConsecutiveEarly", this.chk_IsPerformSameConsecutiveEarly.Checked ? 1 : 0);
        info.Add("IsDeductContiEarlyLeave", this.rbtn_IsDeductContiEarlyLeave.Checked ? 1 : 0);
        info.Add("DeductContiEarlyLeaveDay", this.drp_DeductContiEarlyLeaveDay.Text);
        info.Add("DeductContiEarlyLeaveType1", this.drp_DeductContiEarlyLeaveType1.SelectedValue.ToString());
        info.Add("DeductContiEarlyLeaveType2", this.drp_DeductContiEarlyLeaveType2.SelectedValue.ToString());
        info.Add("DeductContiEarlyLeaveType3", this.drp_DeductContiEarlyLeaveType3.SelectedValue.ToString());
        info.Add("DeductContiEarlyLeaveEarlyFor", this.drp_DeductContiEarlyLeaveEarlyFor.Text);
        info.Add("IsDeduct_Le_Ab_LateByMins", this.chk_IsDeduct_Le_Ab_LateByMins.Checked ? 1 : 0);
        info.Add("IsDeductLateByLeave", this.rbtn_IsDeductLateByLeave.Checked ? 1 : 0);
        info.Add("DeductLateByLeaveDay", this.drp_DeductLateByLeaveDay.Text);
        info.Add("DeductLateByLeaveType1", this.drp_DeductLateByLeaveType1.SelectedValue.ToString());
        info.Add("DeductLateByLeaveType2", this.drp_DeductLateByLeaveType2.SelectedValue.ToString());
        info.Add("DeductLateByLeaveType3", this.drp_DeductLateByLeaveType3.SelectedValue.ToString());
        info.Add("DeductLateByLeaveLateFor", this.txt_DeductLateByLeaveLateFor.Text);
        info.Add("IsDeduct_Le_Ab_EarlByMins", this.chk_IsDeduct_Le_Ab_EarlByMins.Checked ? 1 : 0);
        info.Add("IsDeductEarlyByLeave", this.rbtn_IsDeductEarlyByLeave.Checked ? 1 : 0);
        info.Add("DeductEarlyByLeaveDay", this.drp_DeductEarlyByLeaveDay.Text);
        info.Add("DeductEarlyByLeaveType1", this.drp_DeductEarlyByLeaveType1.SelectedValue.ToString());
        info.Add("DeductEarlyByLeaveType2", this.drp_DeductEarlyByLeaveType2.SelectedValue.ToString());
        info.Add("DeductEarlyByLeaveType3", this.drp_DeductEarlyByLeaveType3.SelectedValue.ToString());
        // The flexible shift is saved by the SelectedValue of the combo filled in
        // LoadFlexibleShift.
        info.Add("FlexiShiftId", this.drp_FlexibleShiftType.SelectedValue.ToString());
        info.Add("DeductEarlyByLeaveEarlyFor", this.txt_DeductEarlyByLeaveEarlyFor.Text);
        info.Add("IsAdjustLateComWithEarly", Convert.ToInt32(this.chk_IsAdjustLateComWithEarly.Checked));
        // The days count is kept only while the adjust-late-with-early checkbox is checked, and
        // "0" is saved otherwise.
        info.Add("AdjustLateComWithEarlyDays", this.chk_IsAdjustLateComWithEarly.Checked ?  this.txt_AdjustLateComWithEarlyDays.Text : "0");

        CategoryManagement _objCategoryManagement = new CategoryManagement();
        // AddorEditCategory receives the full table and the filter, and returns a message string
        // that is checked below.
        string Message = _objCategoryManagement.AddorEditCategory(info, filter);
        // Success is detected case-insensitively as any message containing "success". Every other
        // message is shown as a failure, and the page stays open.
        if (Message.ToLower().Contains("success") == false)
        {
            MessageBox(Message, "Failure");
            return;
        }
        // Registers a startup script under the key "script" so that the browser runs
        // CloseAndRebind() once the postback response loads.
        ClientScript.RegisterStartupScript(GetType(), "script", "CloseAndRebind();", true);
    }

    /// <summary>
    /// Copies one stored Category into the page controls and is called only on the first request
    /// for a non-zero id. Convert.ToInt32 throws on an id that is not a number. Flags are mapped
    /// onto checkboxes with Convert.ToBoolean, and text and numeric values are assigned to the
    /// matching text boxes and combos.
    /// </summary>
    private void LoadCategoryDetails(string CategoryId)
    {
        CategoryManagement _objCategoryManagement = new CategoryManagement();
        Category _objCategory = _objCategoryManagement.GetCategoryDetails(Convert.ToInt32(CategoryId));
        txt_CategotyName.Text = _objCategory.CategoryName;
        txt_ShortName.Text = _objCategory.CategorySName;
        drp_OTFormula.Text = _objCategory.OTFormula;
        txt_MinOT.Text = _objCategory.MinOT;
        chk_IsMaxOT.Checked = Convert.ToBoolean(_objCategory.IsMaxOT);
        txt_MaxOT.Text = _objCategory.MaxOT;
        chk_IsConsiderFirstAndLastPunch.Checked = Convert.ToBoolean(_objCategory.IsConsiderFirstAndLastPunch);
        mtxt_LateGoingGraceTime.Text = _objCategory.GraceTimeForLateComing;
        mtxt_GraceTimeEarlyGoing.Text = _objCategory.GracetimeForEarlyGoing;
        chk_NeglectLastPunch.Checked = Convert.ToBoolean(_objCategory.IsNeglectLastInPunch);
        chk_IsWeeklyOff1.Checked = Convert.ToBoolean(_objCategory.IsWeeklyOff1);
        drp_WeeklyOff1.Text = _objCategory.WeeklyOff1Day;
        chk_IsWeeklyOff2.Checked = Convert.ToBoolean(_objCategory.IsWeeklyOff2);
        drp_WeeklyOff2.Text = _objCategory.WeeklyOff2Day;
        chk_IsConsiderEarlyPunch.Checked = Convert.ToBoolean(_objCategory.IsConsiderEarlyComingPunch);
        chk_IsConsiderLateGoingPunch.Checked = Convert.ToBoolean(_objCategory.IsConsiderLateGoingPunch);
        Chk_ConsiderWP_HPInOT.Checked = Convert.ToBoolean(_objCategory.ConsiderWP_HPInOT);
        chk_IsDeductBreakDuInOTWOHP.Checked = Convert.ToBoolean(_objCategory.IsDeductBreakDuInOTWOHP);

        // Each option 1 to 5 is looked for in the split list. For example, "2,4," splits into "2",
        // "4" and an empty entry, so only boxes 2 and 4 are checked; the trailing empty entry
        // never matches any option. Boxes are only ever set to checked here, never cleared.
        if (Array.IndexOf(_objCategory.WeeklyOff2days.Split(','), "1") >= 0)
        {
            chk_IsWeeklyOff2_1.Checked = true;
        }
        if (Array.IndexOf(_objCategory.WeeklyOff2days.Split(','), "2") >= 0)
        {
            chk_IsWeeklyOff2_2.Checked = true;
        }
        if (Array.IndexOf(_objCategory.WeeklyOff2days.Split(','), "3") >= 0)
        {
            chk_IsWeeklyOff2_3.Checked = true;
        }
        if (Array.IndexOf(_objCategory.WeeklyOff2days.Split(','), "4") >= 0)
        {
            chk_IsWeeklyOff2_4.Checked = true;
        }
        if (Array.IndexOf(_objCategory.WeeklyOff2days.Split(','), "5") >= 0)
        {
            chk_IsWeeklyOff2_5.Checked = true;
        }

        chk_IsDeductBreakHours.Checked = Convert.ToBoolean(_objCategory.IsDeductBreakHourFromD);
        chk_IsRoundOTtoNearestHour.Checked = Convert.ToBoolean(_objCategory.IsRoundOTtoNearestHour);
        chk_IsConMissPunchInPrAb.Checked = Convert.ToBoolean(_objCategory.IsConMissPunchInPrAb);
        chk_IsCheckMissPunchForAll.Checked = Convert.ToBoolean(_objCategory.IsCheckMissPunchForAll);
        // Each half-day or absent flag is restored together with its minutes value. The minutes
        // are shown even when the flag is off, which is when the save stored them as "0".
        chk_IsCalculateHalfDay.Checked = Convert.ToBoolean(_objCategory.IsCHalfForLessD);
        txt_HalfDayMins.Text = _objCategory.CHalfForLessDMins;
        chk_IsCalculateAbsent.Checked = Convert.ToBoolean(_objCategory.IsCAbsentDisLessThan);
        txt_AbsentDayMin.Text = _objCategory.CAbsentDisLessThanMins;
        chk_IsPartialCalculateHalfDay.Checked = Convert.ToBoolean(_objCategory.ISCHALFFORLESSD_P);
        txt_PartialHalfDayMin.Text = _objCategory.CHalfForLessDMins_P;
        chk_IsPartialAbsent.Checked = Convert.ToBoolean(_objCategory.IsCAbsentDisLessThan_P);
        txt_PartialDayAbsentMin.Text = _objCategory.CAbsentDisLessThanMins_P;
        chk_MarkWeeklyOff_HolidayAbsent.Checked = Convert.ToBoolean(_objCategory.IsPrefixMarkWOAndHAbsent);
        chk_IsMarkWeeklyOff_HolidayAbsentSuffix.Checked = Convert.ToBoolean(_objCategory.IsSuffixMarkWOAndHAbsent);
        chk_MarkWeeklyOff_HolidayAbsentBoth.Checked = Convert.ToBoolean(_objCategory.IsBothMarkWOAndHAbsent);
        chk_MarkLateAbsent.Checked = Convert.ToBoolean(_objCategory.IsMark);
        chk_IsCalLateEarlyForAbsent.Checked = Convert.ToBoolean(_objCategory.IsCalLateEarlyForAbsent);
        chk_IsMarkWOPHOP.Checked = Convert.ToBoolean(_objCategory.IsMarkWOPHOP);
        chk_IsMarkWOAHOAforLDur.Checked = Convert.ToBoolean(_objCategory.IsMarkWOAHOAforLDur);
        chk_IsUseHHmmss.Checked = Convert.ToBoolean(_objCategory.IsUseHHmmss);
        chk_IsLateEarlyInStatus.Checked = Convert.ToBoolean(_objCategory.IsLateEarlyInStatus);
        drp_MarkLateAbsent.Text = _objCategory.AbsentType;
        drp_NumberOfDays.Text = _objCategory.LateDay;
        rbtn_IsMarkHalfDayLateBy.Checked = Convert.ToBoolean(_objCategory.IsMarkHalfDay_LateBy);
        txt_LateByMin.Text = _objCategory.MarkHalfDay_LateByMins;
        chk_IsIsMarkHalfDay.Checked = Convert.ToBoolean(_objCategory.IsMarkHalfDay_EarlyGoing);
        txt_EarlyByMin.Text = _objCategory.MarkHalfDay_EarlyGoing;
        drp_ForSinglePunch.Text = _objCategory.ForSinglePunch;
        drp_TotalDurationFormula.Text = _objCategory.TotalDurationFormula;
        drp_WorkDurationFormula.Text = _objCategory.WorkDurationFormula;

        chk_CalculateHalfCompOff.Checked = Convert.ToBoolean(_objCategory.IsCalculateHalfCompOff);
        txt_CalculateHalfCompOffMins.Text = _objCategory.CalculateHalfCompOffMins;
        chk_CalculateNoCompOff.Checked = Convert.ToBoolean(_objCategory.IsCalculateNoCompOff);
        txt_CalculateNoCompOffMins.Text = _objCategory.CalculateNoCompOffMins;

        drp_LateEarlyRecurringType.Text = _objCategory.LateEarlyRecurringType;
        this.chk_IsPerformSameConsecutiveLate.Checked = Convert.ToBoolean(_objCategory.IsPerformSameConsecutiveLate);
        this.chk_IsDeductCon_Le_Ab_LateByDays.Checked = Convert.ToBoolean(_objCategory.IsDeductCon_Le_Ab_LateByDays);
        this.rbtn_DeductLeaveforContinuous.Checked = Convert.ToBoolean(_objCategory.IsDeductContiLateLeave);
        this.drp_DeductLeaveDayforContinuous.Text = _objCategory.DeductContiLateLeaveDay.ToString();
        // The leave-type combos are restored by SelectedValue, matching how the save reads them.
        // This relies on LoadLeaveType having already bound the items.
        this.drp_DeductContiLateLeaveType1.SelectedValue = _objCategory.DeductContiLateLeaveType1.ToString();
        this.drp_DeductContiLateLeaveType2.SelectedValue = _objCategory.DeductContiLateLeaveType2.ToString();
        this.drp_DeductContiLateLeaveType3.SelectedValue = _objCategory.DeductContiLateLeaveType3.ToString();
        this.drp_DeductContiLateLeaveLateFor.Text = _objCategory.DeductContiLateLeaveLateFor.ToString();
        this.chk_IsDeductCon_Le_Ab_EarlyByDays.Checked = Convert.ToBoolean(_objCategory.IsDeductCon_Le_Ab_EarlyByDays);
        this.chk_IsMarkConEarly.Checked = Convert.ToBoolean(_objCategory.IsMarkConEarly);
        this.drp_AbsentTypeConEarly.Text = _objCategory.AbsentTypeConEarly.ToString();
        this.drp_ConEarlyDay.Text = _objCategory.ConEarlyDay.ToString();
        this.chk_IsPerformSameConsecutiveEarly.Checked = Convert.ToBoolean(_objCategory.IsPerformSameConsecutiveEarly);
        this.rbtn_IsDeductContiEarlyLeave.Checked = Convert.ToBoolean(_objCategory.IsDeductContiEarlyLeave);
        this.drp_DeductContiEarlyLeaveDay.Text = _objCategory.DeductContiEarlyLeaveDay.ToString();
        this.drp_DeductContiEarlyLeaveType1.SelectedValue = _objCategory.DeductContiEarlyLeaveType1.ToString();
        this.drp_DeductContiEarlyLeaveType2.SelectedValue = _objCategory.DeductContiEarlyLeaveType2.ToString();
        this.drp_DeductContiEarlyLeaveType3.SelectedValue = _objCategory.DeductContiEarlyLeaveType3.ToString();
        this.drp_DeductContiEarlyLeaveEarlyFor.Text = _objCategory.DeductContiEarlyLeaveEarlyFor.ToString();
        this.drp_DeductContiEarlyLeaveDay.Text = _objCategory.DeductContiEarlyLeaveDay.ToString();
        this.chk_IsDeduct_Le_Ab_LateByMins.Checked = Convert.ToBoolean(_objCategory.IsDeduct_Le_Ab_LateByMins);
        this.rbtn_IsDeductLateByLeave.Checked = Convert.ToBoolean(_objCategory.IsDeductLateByLeave);
        this.drp_DeductLateByLeaveDay.Text = _objCategory.DeductLateByLeaveDay.ToString();
        this.drp_DeductLateByLeaveType1.SelectedValue = _objCategory.DeductLateByLeaveType1.ToString();
        this.drp_DeductLateByLeaveType2.SelectedValue = _objCategory.DeductLateByLeaveType2.ToString();
        this.drp_DeductLateByLeaveType3.SelectedValue = _objCategory.DeductLateByLeaveType3.ToString();
        // The late-by minutes come back as text into the box that the save validates as numeric
        // when its radio button is selected.
        this.txt_DeductLateByLeaveLateFor.Text = _objCategory.DeductLateByLeaveLateFor.ToString();
        this.chk_IsDeduct_Le_Ab_EarlByMins.Checked = Convert.ToBoolean(_objCategory.IsDeduct_Le_Ab_EarlByMins);
        this.chk_IsMarkConEarly.Checked = Convert.ToBoolean(_objCategory.IsMarkConEarly);
        this.drp_AbsentTypeConEarly.Text = _objCategory.AbsentTypeConEarly.ToString();
        this.drp_ConEarlyDay.Text = _objCategory.ConEarlyDay.ToString();
        this.chk_IsPerformSameConsecutiveEarly.Checked = Convert.ToBoolean(_objCategory.IsPerformSameConsecutiveEarly);
        this.rbtn_IsDeductEarlyByLeave.Checked = Convert.ToBoolean(_objCategory.IsDeductEarlyByLeave);
        this.drp_DeductEarlyByLeaveDay.Text = _objCategory.DeductEarlyByLeaveDay.ToString();
        this.drp_DeductEarlyByLeaveType1.SelectedValue = _objCategory.DeductEarlyByLeaveType1.ToString();
        this.drp_DeductEarlyByLeaveType2.SelectedValue = _objCategory.DeductEarlyByLeaveType2.ToString();
        this.drp_DeductEarlyByLeaveType3.SelectedValue = _objCategory.DeductEarlyByLeaveType3.ToString();
        this.txt_DeductEarlyByLeaveEarlyFor.Text = _objCategory.DeductEarlyByLeaveEarlyFor.ToString();
        this.chk_IsAdjustLateComWithEarly.Checked = Convert.ToBoolean(_objCategory.IsAdjustLateComWithEarly);
        // The days value is shown whether or not the adjust checkbox is on. When it is off, the
        // save stored "0".
        this.txt_AdjustLateComWithEarlyDays.Text = _objCategory.AdjustLateComWithEarlyDays.ToString();
        this.drp_FlexibleShiftType.Text = _objCategory.FlexiShiftId.ToString();
        this.chk_IsContiLateByWithEarlyBy.Checked = Convert.ToBoolean(_objCategory.IsContiLateByWithEarlyBy);
    }

    /// <summary>
    /// Fills twelve leave-deduction combos from the "LeaveType" list. These cover three slots each
    /// for continuous late, continuous early, late-by and early-by. Each call uses the same
    /// arguments apart from the target combo.
    /// </summary>
    private void LoadLeaveType()
    {
        ListManagement ObjListManagement = new ListManagement();
        ObjListManagement.GetItems_ComboBox("LeaveType", this.drp_DeductContiLateLeaveType1, "", false, "", true, true);
        ObjListManagement.GetItems_ComboBox("LeaveType", this.drp_DeductContiLateLeaveType2, "", false, "", true, true);
        ObjListManagement.GetItems_ComboBox("LeaveType", this.drp_DeductContiLateLeaveType3, "", false, "", true, true);
        ObjListManagement.GetItems_ComboBox("LeaveType", this.drp_DeductContiEarlyLeaveType1, "", false, "", true, true);
        ObjListManagement.GetItems_ComboBox("LeaveType", this.drp_DeductContiEarlyLeaveType2, "", false, "", true, true);
        ObjListManagement.GetItems_ComboBox("LeaveType", this.drp_DeductContiEarlyLeaveType3, "", false, "", true, true);
        ObjListManagement.GetItems_ComboBox("LeaveType", this.drp_DeductLateByLeaveType1, "", false, "", true, true);
        ObjListManagement.GetItems_ComboBox("LeaveType", this.drp_DeductLateByLeaveType2, "", false, "", true, true);
        ObjListManagement.GetItems_ComboBox("LeaveType", this.drp_DeductLateByLeaveType3, "", false, "", true, true);
        ObjListManagement.GetItems_ComboBox("LeaveType", this.drp_DeductEarlyByLeaveType1, "", false, "", true, true);
        ObjListManagement.GetItems_ComboBox("LeaveType", this.drp_DeductEarlyByLeaveType2, "", false, "", true, true);
        ObjListManagement.GetItems_ComboBox("LeaveType", this.drp_DeductEarlyByLeaveType3, "", false, "", true, true);
    }

    /// <summary>
    /// Fills the single flexible-shift combo from the "FlexibleShift" list. The last argument
    /// passed is false here, whereas the leave-type calls pass true.
    /// </summary>
    private void LoadFlexibleShift()
    {
        ListManagement ObjListManagement = new ListManagement();
        ObjListManagement.GetItems_ComboBox("FlexibleShift", drp_FlexibleShiftType, "", false, "", true, false);
    }
    #endregion

    #region MessageBox

    /// <summary>
    /// Display Custom Message through Radwindow Control.
    /// </summary>
    /// <param name="str"></param>
    /// <param name="InformationIcon"></param>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // Any text containing "Success" (a case-sensitive match) switches to the success icon,
        // whatever icon the caller passed. In SaveCategoryDetails the failure path is only reached
        // when the message has no "success" in any case, so those alerts always use the failure
        // style.
        if (str.Contains("Success"))
            InformationIcon = "Success";

        // Failure alerts are shown as a 400 by 40 RadAlert titled "Category Details" with no
        // image. All other alerts use the same size and title but add the success image.
        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str, 400, 40, "Category Details", "");
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Category Details", "", "Images//success.png");
    }
    #endregion
}
