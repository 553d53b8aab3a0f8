/*
 * Adds or edits one shift record. On the first request, Page_Load reads the ShiftId query value,
 * and any value other than "0" makes LoadShiftDetails fill the controls from
 * ShiftManagement.GetShiftDetails. The save button sends the same query value to SaveShiftDetails.
 * That method checks the inputs according to the static or flexible schedule choice, works out
 * durations in minutes, and packs every field into a Hashtable. It passes that table and a where
 * clause to AddorEditShift, and the returned text decides whether the page shows an alert or runs
 * the client script CloseAndRebind().
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ralroNor;
using ralroNor.Data_Access_Layler;

using System.Web.Profile;

public partial class AddEditshiftDetails : System.Web.UI.Page
{
    #region General
    string PreviousEmployeeCodeInDevive = "";
    private static ralroNor.ClassObj.MasterDetail objMasterSettingsDetail;
    private static string oldFromDate;
    private static string oldToDate;
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
       
        // The shift is loaded only on the first request, so a postback from the save button keeps
        // the user's edits instead of overwriting them with stored values.
        if (!IsPostBack)
        {
            // The ShiftId query value must be present here. "0" marks a new shift, and then the
            // controls keep their markup defaults.
            if (!Request.QueryString["ShiftId"].Equals("0"))
            {
                LoadShiftDetails(Request.QueryString["ShiftId"].ToString());
            }
        }
    }

    /// <summary>
    /// Validation comes first, and any failure shows an alert and returns before anything is saved.
    /// The method then builds the value table, calls AddorEditShift and reacts to its reply.
    /// ShiftId 0 sends an empty where clause, while any other id targets that row.
    /// </summary>
    private void SaveShiftDetails(int ShiftId)
    {
        object objLoginUser = Session["objSystemUser"];
         // The three durations stay 0 for flexible schedules and for breaks that are not checked,
         // and these zeros are what get stored.
         Double ShiftDuration = 0;
         Double Break1Duration = 0;
         Double Break2Duration = 0;
        string WhereClause = "";

        // For example, ShiftId 12 gives the clause " ShiftId=12".
        if (ShiftId != 0)
        {
           WhereClause = " ShiftId=" + ShiftId;
        }

        // For static schedules, every null check comes before any duration arithmetic, so the
        // .Value reads below cannot meet an empty picker.
        if (rbtn_ShiftScheduleStatic.Checked)
        {

            if (chk_IsBreak1.Checked)
            {
                if (dtp_Break1BeginTime.SelectedDate == null || dtp_Break1EndTime.SelectedDate == null)
                {
                    MessageBox("Break1 BeginTime and EndTime Cannot be blank.", "Failure");
                    return;
                }
            }

            if (chk_IsBreak2.Checked)
            {
                if (dtp_Break2BeginTime.SelectedDate == null || dtp_Break2EndTime.SelectedDate == null)
                {
                    MessageBox("Break2 BeginTime and EndTime Cannot be blank.", "Failure");
                    return;
                }
            }

            if (chk_PartialDayOn.Checked)
            {
                if (dtp_PartialDayBeginTime.SelectedDate == null || dtp_PartialDayEndTime.SelectedDate == null)
                {
                    MessageBox("PartialDay BeginTime and EndTime Cannot be blank.", "Failure");
                    return;
                }
            }

            if (dtp_BeginTime.SelectedDate == null || Dtp_EndTime.SelectedDate == null)
            {
                MessageBox("Shift BeginTime and EndTime Cannot be blank.", "Failure");
                return;
            }

            // An end time earlier than the begin time means the shift crosses midnight, so the end
            // is moved one day later. For example, 22:00 to 06:00 becomes a span to 06:00 the next
            // day, which is 480 minutes. Equal times take the else branch and give 0.
            if (dtp_BeginTime.SelectedDate.Value > Dtp_EndTime.SelectedDate.Value)
            {
                ShiftDuration = CommonFunction.DateDiff(DateInterval.Minute, dtp_BeginTime.SelectedDate.Value, Dtp_EndTime.SelectedDate.Value.AddDays(1));

                // An overnight shift must have Punch End After checked with a value other than
                // blank or "0". Without that, the save stops.
                if (!chk_PunchEndAfter.Checked || mtxt_PunchEndAfter.Text == "0" || mtxt_PunchEndAfter.Text == "")
                {
                    MessageBox("If Shift Begin Time is greater than Shift End Time then Punch End After should be selected and greater than 0", "Failure");
                    return;
                }
                
            }
            else
            {
                ShiftDuration = CommonFunction.DateDiff(DateInterval.Minute, dtp_BeginTime.SelectedDate.Value, Dtp_EndTime.SelectedDate.Value);
            }

            // Breaks use the same midnight rule as the shift. Reading .Value is safe here because
            // the checks at the top already rejected empty break pickers.
            if (chk_IsBreak1.Checked)
            {
                if (dtp_Break1BeginTime.SelectedDate.Value > dtp_Break1EndTime.SelectedDate.Value)
                {
                    Break1Duration = CommonFunction.DateDiff(DateInterval.Minute, dtp_Break1BeginTime.SelectedDate.Value, dtp_Break1EndTime.SelectedDate.Value.AddDays(1));
                }
                else
                {
                    Break1Duration = CommonFunction.DateDiff(DateInterval.Minute, dtp_Break1BeginTime.SelectedDate.Value, dtp_Break1EndTime.SelectedDate.Value);
                }
            }

            if (chk_IsBreak2.Checked)
            {
                if (dtp_Break2BeginTime.SelectedDate.Value > dtp_Break2EndTime.SelectedDate.Value)
                {
                    Break2Duration = CommonFunction.DateDiff(DateInterval.Minute, dtp_Break2BeginTime.SelectedDate.Value, dtp_Break2EndTime.SelectedDate.Value.AddDays(1));
                }
                else
                {
                    Break2Duration = CommonFunction.DateDiff(DateInterval.Minute, dtp_Break2BeginTime.SelectedDate.Value, dtp_Break2EndTime.SelectedDate.Value);
                }
            }

        }
        else
        {
            // A flexible schedule only checks that the duration fields are not blank. Their text
            // is not parsed here and is stored as entered.
            if (string.IsNullOrWhiteSpace(txt_Shiftduration.Text))
            {
                MessageBox("Please enter Flexible Shift Duration.", "Failure");
                return;
            }

            if (string.IsNullOrWhiteSpace(txt_BreakDuration.Text))
            {
                MessageBox("Please enter Flexible Shift Break Duration.", "Failure");
                return;
            }
        }

       
        int punchValue;
        // TryParse runs only for checked options. Because of this guard, the Convert.ToInt32 calls
        // for punch and grace values below cannot fail on non-numeric text. Unchecked options are
        // never parsed and are stored as 0.
        if ((chk_PunchBeginBefore.Checked && !int.TryParse(mtxt_PunchBeginBefore.Text, out punchValue))
            || (chk_PunchEndAfter.Checked && !int.TryParse(mtxt_PunchEndAfter.Text, out punchValue))
            || (chk_GraceTime.Checked && !int.TryParse(mtxt_GraceTime.Text, out punchValue)))
        {
            MessageBox("Punch Begin Before, Punch End After and Grace Time must be whole numbers when selected.", "Failure");
            return;
        }

        // Times go into the table as "HH:mm" text, checkbox flags as 0 or 1 integers, and unused
        // times as "00:00".
        Hashtable Infotable = new Hashtable();
        Infotable.Add("ShiftId", ShiftId);
        Infotable.Add("ShiftName", txt_ShiftName.Text.Trim());
        Infotable.Add("ShiftCode", txt_ShiftCode.Text.Trim());
        // Flexible schedules store "00:00" for the begin and end times, whatever the pickers hold.
        Infotable.Add("BeginTime", rbtn_ShiftScheduleStatic.Checked ? (dtp_BeginTime.SelectedDate == null ? "00:00" : dtp_BeginTime.SelectedDate.Value.ToString("HH:mm")) : "00:00");
        Infotable.Add("EndTime", rbtn_ShiftScheduleStatic.Checked ? (Dtp_EndTime.SelectedDate == null ? "00:00" : Dtp_EndTime.SelectedDate.Value.ToString("HH:mm")) : "00:00");
        Infotable.Add("Break1",Convert.ToInt32(chk_IsBreak1.Checked));
        Infotable.Add("Break2", Convert.ToInt32(chk_IsBreak2.Checked));
        // When a break is unchecked, its times are stored as "00:00" even if the pickers still
        // show values.
        Infotable.Add("Break1BeginTime", (!chk_IsBreak1.Checked || dtp_Break1BeginTime.SelectedDate == null) ? "00:00" : dtp_Break1BeginTime.SelectedDate.Value.ToString("HH:mm"));
        Infotable.Add("Break1EndTime", (!chk_IsBreak1.Checked || dtp_Break1EndTime.SelectedDate == null) ? "00:00" : dtp_Break1EndTime.SelectedDate.Value.ToString("HH:mm"));
        Infotable.Add("Break2BeginTime", (!chk_IsBreak2.Checked || dtp_Break2BeginTime.SelectedDate == null) ? "00:00" : dtp_Break2BeginTime.SelectedDate.Value.ToString("HH:mm"));
        Infotable.Add("Break2EndTime", (!chk_IsBreak2.Checked || dtp_Break2EndTime.SelectedDate == null) ? "00:00" : dtp_Break2EndTime.SelectedDate.Value.ToString("HH:mm"));
        Infotable.Add("ShiftDuration", ShiftDuration);
        Infotable.Add("Break1Duration", Break1Duration);
        Infotable.Add("Break2Duration", Break2Duration);
        Infotable.Add("ShiftType", "Shift");
        // These conversions rely on the TryParse guard above.
        Infotable.Add("PunchBeginDuration", chk_PunchBeginBefore.Checked ? Convert.ToInt32(mtxt_PunchBeginBefore.Text) : 0);
        Infotable.Add("PunchEndDuration", chk_PunchEndAfter.Checked ? Convert.ToInt32(mtxt_PunchEndAfter.Text) : 0);
        Infotable.Add("IsPunchBeginDuration", Convert.ToInt32(chk_PunchBeginBefore.Checked));
        Infotable.Add("IsPunchEndDuration", Convert.ToInt32(chk_PunchEndAfter.Checked));
        Infotable.Add("IsGraceTimeApplicable", Convert.ToInt32(chk_GraceTime.Checked));
        Infotable.Add("GraceTime", chk_GraceTime.Checked == false ? 0 : Convert.ToInt32(mtxt_GraceTime.Text));
        // A blank time group gives 0.
        Infotable.Add("TimeGroupId", txt_TimeGroupId.Text.Trim() != "" ? Convert.ToInt32(txt_TimeGroupId.Text) : 0);
       
        Infotable.Add("IsPartialDayApplicable", Convert.ToInt32(chk_PartialDayOn.Checked));
        // The partial-day selection is stored even when the partial-day option is unchecked. Only
        // its begin and end times are cleared to "00:00".
        Infotable.Add("PartialDay", drp_PartialDayOn.Text);
        Infotable.Add("PartialDayBeginTime", (!chk_PartialDayOn.Checked || dtp_PartialDayBeginTime.SelectedDate == null) ? "00:00" : dtp_PartialDayBeginTime.SelectedDate.Value.ToString("HH:mm"));
        Infotable.Add("PartialDayEndTime", (!chk_PartialDayOn.Checked || dtp_PartialDayEndTime.SelectedDate == null) ? "00:00" : dtp_PartialDayEndTime.SelectedDate.Value.ToString("HH:mm"));
        Infotable.Add("MarkHalfDayTime", chk_IsMarkHalfDayTime.Checked ? (dtp_MarkHalfDayTime.SelectedDate == null ? "00:00" : dtp_MarkHalfDayTime.SelectedDate.Value.ToString("HH:mm")) : "00:00");
        Infotable.Add("IsMarkHalfDayTime", Convert.ToInt32(chk_IsMarkHalfDayTime.Checked));
        Infotable.Add("ShiftScheduleType", rbtn_ShiftScheduleStatic.Checked ? "Static" : "Flexible");
        // The flexible durations are stored as the raw text of the fields, and as "0" for static
        // schedules.
        Infotable.Add("FlexiShiftDuration", rbtn_ShiftScheduleFlexible.Checked ? txt_Shiftduration.Text : "0");
        Infotable.Add("FlexiShiftBreakDuration", rbtn_ShiftScheduleFlexible.Checked ? txt_BreakDuration.Text : "0");
        Infotable.Add("IsFlexiShiftEndNextDay", Convert.ToInt32(chk_IsFlexiShiftEndNextDay.Checked));
        Infotable.Add("FlexiShiftNextDayEndTime", chk_IsFlexiShiftEndNextDay.Checked ? (dtp_FlexiShiftNextDayEndTime.SelectedDate == null ? "00:00" : dtp_FlexiShiftNextDayEndTime.SelectedDate.Value.ToString("HH:mm")) : "00:00");

        // The half-day start is not tied to any checkbox. It is stored whenever the picker has a
        // value.
        if (dtp_HalfDayStartFrom.SelectedDate != null)
            Infotable.Add("HalfDayStartFrom", dtp_HalfDayStartFrom.SelectedDate.Value.ToString("HH:mm"));
        else
            Infotable.Add("HalfDayStartFrom", "00:00");

        // A blank half-day grace time is stored as 0.
        Infotable.Add("HalfDayGraceTime", txt_HalfDayGraceTime.Text.Trim()== "" || txt_HalfDayGraceTime.Text.Trim()==null ? 0 : Convert.ToInt32(txt_HalfDayGraceTime.Text));

        // Builds a list of the checked day numbers, each followed by a comma. For example,
        // checking 1, 3 and 5 gives "1,3,5,", and checking none gives "". LoadShiftDetails splits
        // this text on commas to restore the boxes.
        string s = "";
        if (chk_IsHalfDay_1.Checked == true)
        {
            s = s + "1,";
        }
        if (chk_IsHalfDay_2.Checked == true)
        {
            s = s + "2,";
        }
        if (chk_IsHalfDay_3.Checked == true)
        {
            s = s + "3,";
        }
        if (chk_IsHalfDay_4.Checked == true)
        {
            s = s + "4,";
        }
        if (chk_IsHalfDay_5.Checked == true)
        {
            s = s + "5,";
        }
        Infotable.Add("HalfDayDays", s);


        /*for Second Day Partial and Half Day Start*/
        Infotable.Add("IsPartialDay2Applicable", Convert.ToInt32(chk_PartialDay2On.Checked));

        // The second partial-day selection is stored whether or not its checkbox is set.
        Infotable.Add("PartialDay2", drp_PartialDay2On.Text);

        // Second half-day list, built the same way as the first.
        string s2 = "";
        if (chk_IsHalfDay2_1.Checked == true)
        {
            s2 = s2 + "1,";
        }
        if (chk_IsHalfDay2_2.Checked == true)
        {
            s2 = s2 + "2,";
        }
        if (chk_IsHalfDay2_3.Checked == true)
        {
            s2 = s2 + "3,";
        }
        if (chk_IsHalfDay2_4.Checked == true)
        {
            s2 = s2 + "4,";
        }
        if (chk_IsHalfDay2_5.Checked == true)
        {
            s2 = s2 + "5,";
        }
        Infotable.Add("HalfDay2Days", s2);

        /*for Second Day Partial and Half Day End*/

        Infotable.Add("RecordStatus", "1");

        ShiftManagement objPayroll = new ShiftManagement();
        string str = objPayroll.AddorEditShift(Infotable, WhereClause);

        // The reply is matched against "success" ignoring case. Any other reply text is shown to
        // the user as the failure message.
        if (!str.ToLower().Contains("success"))
        {
            MessageBox(str, "Failure");
            return;
        }
        else
        {
            // On success, the startup script calls the client function CloseAndRebind() once the
            // page renders.
            ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
            return;
        }

    }

    /// <summary>
    /// Copies one stored shift into the controls, converting the stored values to control types
    /// with Convert.ToDateTime and Convert.ToBoolean. Only checkboxes whose days appear in the
    /// stored lists are ticked; the others keep their current state.
    /// </summary>
    private void LoadShiftDetails(string ShiftId)
    {
        ShiftManagement objPayroll = new ShiftManagement();
        ralroNor.ClassObj.Shift objClsShift = objPayroll.GetShiftDetails(Convert.ToInt32(ShiftId));

        txt_ShiftName.Text = objClsShift.ShiftName;
        txt_ShiftCode.Text = objClsShift.ShiftCode;
        // The shift with code "GS" keeps its name and code locked against editing.
        if (txt_ShiftCode.Text.Equals("GS"))
        {
            txt_ShiftName.Enabled = false;
            txt_ShiftCode.Enabled = false;
        }
        // Stored times are text. Convert.ToDateTime turns "HH:mm" into today's date at that time,
        // which is all the time pickers use.
        dtp_BeginTime.SelectedDate = Convert.ToDateTime(objClsShift.BeginTime);
        Dtp_EndTime.SelectedDate = Convert.ToDateTime(objClsShift.EndTime);
        chk_IsBreak1.Checked = Convert.ToBoolean(objClsShift.Break1);
        chk_IsBreak2.Checked = Convert.ToBoolean(objClsShift.Break2);
        dtp_Break1BeginTime.SelectedDate = Convert.ToDateTime(objClsShift.Break1BeginTime);
        dtp_Break1EndTime.SelectedDate = Convert.ToDateTime(objClsShift.Break1EndTime);
        dtp_Break2BeginTime.SelectedDate = Convert.ToDateTime(objClsShift.Break2BeginTime);
        dtp_Break2EndTime.SelectedDate = Convert.ToDateTime(objClsShift.Break2EndTime);
        mtxt_PunchBeginBefore.Text = objClsShift.PunchBeginDuration.ToString();
        chk_PunchBeginBefore.Checked = Convert.ToBoolean(objClsShift.IsPunchBeginDuration);
        mtxt_PunchEndAfter.Text = objClsShift.PunchEndDuration.ToString(); ;
        chk_PunchEndAfter.Checked = Convert.ToBoolean(objClsShift.IsPunchEndDuration);
        chk_GraceTime.Checked = Convert.ToBoolean(objClsShift.IsGraceTimeApplicable);
        mtxt_GraceTime.Text = objClsShift.GraceTime;
        txt_TimeGroupId.Text = objClsShift.TimeGroupId.ToString();
        // Empty partial-day times fall back to the current time, so the picker is never left
        // without a value.
        dtp_PartialDayBeginTime.SelectedDate = Convert.ToDateTime(objClsShift.PartialDayBeginTime == "" ? DateTime.Now: Convert.ToDateTime(objClsShift.PartialDayBeginTime));
        dtp_PartialDayEndTime.SelectedDate = Convert.ToDateTime(objClsShift.PartialDayEndTime == "" ? DateTime.Now : Convert.ToDateTime(objClsShift.PartialDayEndTime));
        chk_IsMarkHalfDayTime.Checked = Convert.ToBoolean(objClsShift.IsMarkHalfDayTime);
        dtp_MarkHalfDayTime.SelectedDate = Convert.ToDateTime(objClsShift.MarkHalfDayTime);
        dtp_HalfDayStartFrom.SelectedDate = Convert.ToDateTime(objClsShift.HalfDayStartFrom);
        txt_HalfDayGraceTime.Text = objClsShift.HalfDayGraceTime.ToString();
        chk_PartialDayOn.Checked = Convert.ToBoolean(objClsShift.IsPartialDayApplicable);
        drp_PartialDayOn.Text = objClsShift.PartialDay;


        // The second-day fields, the flexible fields and the schedule type are set only inside
        // this block.
        if (objClsShift.HalfDayDays.Split(',').Count() > 0)
        {
            // Membership is tested against whole split elements. For example, "1,3,5," ticks days
            // 1, 3 and 5, and the trailing empty element matches nothing.
            if (Array.IndexOf(objClsShift.HalfDayDays.Split(','), "1") >= 0)
            {
                chk_IsHalfDay_1.Checked = true;
            }
            if (Array.IndexOf(objClsShift.HalfDayDays.Split(','), "2") >= 0)
            {
                chk_IsHalfDay_2.Checked = true;
            }
            if (Array.IndexOf(objClsShift.HalfDayDays.Split(','), "3") >= 0)
            {
                chk_IsHalfDay_3.Checked = true;
            }
            if (Array.IndexOf(objClsShift.HalfDayDays.Split(','), "4") >= 0)
            {
                chk_IsHalfDay_4.Checked = true;
            }
            if (Array.IndexOf(objClsShift.HalfDayDays.Split(','), "5") >= 0)
            {
                chk_IsHalfDay_5.Checked = true;
            }

            chk_PartialDay2On.Checked = Convert.ToBoolean(objClsShift.IsPartialDay2Applicable);

            drp_PartialDay2On.Text = objClsShift.PartialDay2;


            /*for setting checked flag start*/
            if (Array.IndexOf(objClsShift.HalfDay2Days.Split(','), "1") >= 0)
            {
                chk_IsHalfDay2_1.Checked = true;
            }
            if (Array.IndexOf(objClsShift.HalfDay2Days.Split(','), "2") >= 0)
            {
                chk_IsHalfDay2_2.Checked = true;
            }
            if (Array.IndexOf(objClsShift.HalfDay2Days.Split(','), "3") >= 0)
            {
                chk_IsHalfDay2_3.Checked = true;
            }
            if (Array.IndexOf(objClsShift.HalfDay2Days.Split(','), "4") >= 0)
            {
                chk_IsHalfDay2_4.Checked = true;
            }
            if (Array.IndexOf(objClsShift.HalfDay2Days.Split(','), "5") >= 0)
            {
                chk_IsHalfDay2_5.Checked = true;
            }
            /*for setting checked flag end*/

            txt_Shiftduration.Text = objClsShift.FlexiShiftDuration.ToString();
            txt_BreakDuration.Text = objClsShift.FlexiShiftBreakDuration.ToString();

            // Any schedule type other than exactly "Static" selects the flexible option.
            if (objClsShift.ShiftScheduleType == "Static")
            {
                rbtn_ShiftScheduleStatic.Checked = true;
            }
            else
            {
                rbtn_ShiftScheduleFlexible.Checked = true;
            }

            // An empty next-day end time falls back to the current time, as the partial-day
            // pickers do.
            dtp_FlexiShiftNextDayEndTime.SelectedDate = Convert.ToDateTime(objClsShift.FlexiShiftNextDayEndTime == "" ? DateTime.Now : Convert.ToDateTime(objClsShift.FlexiShiftNextDayEndTime));
            chk_IsFlexiShiftEndNextDay.Checked = Convert.ToBoolean(objClsShift.IsFlexiShiftEndNextDay);

        }
    }

    /// <summary>
    /// Shows a Telerik RadAlert titled "Shift Details". Any text containing "Success"
    /// (case-sensitive) forces the success icon, whatever icon the caller passed.
    /// </summary>
    private void MessageBox(string str, string InformationIcon="Failure")
    {
        if (str.Contains("Success"))
            InformationIcon = "Success";

        // Failure alerts show no image, while success alerts add the success image path.
        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str, 400, 40, "Shift Details", "");
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Shift Details", "", "Images//success.png");
    }
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        // Convert.ToInt32 turns a missing query value into 0, so the save then sends an empty
        // where clause with ShiftId 0.
        SaveShiftDetails(Convert.ToInt32(Request.QueryString["ShiftId"]));
    }
}
