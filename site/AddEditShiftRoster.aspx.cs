/*
 * Backs a page for creating or editing a shift rotation, either as one shift per weekday or as one
 * shift per day-of-month picked on a 31-cell grid. On first load it fills the shift drop-downs and
 * a context menu of shifts. When the query string carries a rotation id, it rebinds the grid and
 * loads the stored rotation into the controls. The context menu writes a shift code and id onto
 * the selected grid cells. Saving collects every field into a Hashtable and expands the date range
 * into two parallel lists of dates and shift ids, using weekly or monthly rules. Both go to
 * ShiftRosterManagement.AddorEditShiftRotationMaster, and its result string is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Microsoft.Win32;
using System.IO.Ports;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using ralroNor.Data_Access_Layler;
using ralroNor;
using ralroNor.ClassObj;

public partial class AddEditShiftRoster : System.Web.UI.Page
{
    /// <summary>
    /// Set from the query string in Page_Load, LoadShiftRosterDetails and btn_Save_OnClick; each
    /// request gets a new page instance, so the value does not carry across postbacks and every
    /// user re-reads it.
    /// </summary>
    public int ShiftRotationMasterId;
    /// <summary>
    /// Only SelectedShiftId and SelectedShiftCode are assigned, in the context-menu handler, and
    /// they last only for that request; SelectedShiftName is never set here.
    /// </summary>
    public string SelectedShiftId, SelectedShiftName, SelectedShiftCode;
    /// <summary>
    /// The setup runs only on the first GET, so postbacks keep the user's edits in the controls
    /// instead of resetting them to defaults or stored values.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Defaults come first so a new rotation starts with Sunday and Saturday as weekly-off days
        // and the first occurrence option; for an existing rotation LoadShiftRosterDetails
        // overwrites them.
        if (!IsPostBack)
        {
            drp_WeeklyOff1.Text = "Sunday";
            drp_WeeklyOff2.Text = "Saturday";
            drp_WeeklyOff2Occurence.SelectedIndex = 0;
            // The shift lists must be filled before LoadShiftRosterDetails assigns SelectedValue
            // on the weekday drop-downs, or there would be no items to match.
            LoadShift();
            // A missing parameter means a new rotation (id 0); a non-numeric value makes
            // Convert.ToInt32 throw here, outside the try block.
            ShiftRotationMasterId = Request.QueryString["ShiftRotationMasterId"] == null ? 0 : Convert.ToInt32(Request.QueryString["ShiftRotationMasterId"]);
            if (ShiftRotationMasterId != 0)
            {
                // Rebind raises NeedDataSource, which builds the day grid through
                // PopulateDataGrid, so dg_Monthly.Items exists before LoadShiftRosterDetails
                // writes shift codes into its cells.
                dg_Monthly.Rebind();
                // Any exception while loading the stored rotation is caught and discarded, so the
                // page still renders with whatever was filled in before the failure.
                try
                {
                    LoadShiftRosterDetails();
                }
                catch (Exception)
                {
                }
                
            }
        }

    }
    /// <summary>
    /// Telerik calls this whenever the grid needs data, both on the explicit Rebind and on its own
    /// rebinds, so the day layout is rebuilt each time.
    /// </summary>
    protected void Grid_Monthly_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    /// <summary>
    /// Fills each of the seven weekday drop-downs from the same "ShiftWithWeeklyOff" list, then
    /// builds the grid's context menu from those items.
    /// </summary>
    private void LoadShift()
    {
        ListManagement LM = new ListManagement();
        LM.GetItems_ComboBox("ShiftWithWeeklyOff", drp_Monday, "", false, "", true, false);
        LM.GetItems_ComboBox("ShiftWithWeeklyOff", drp_Tuesday, "", false, "", true, false);
        LM.GetItems_ComboBox("ShiftWithWeeklyOff", drp_Wednesday, "", false, "", true, false);
        LM.GetItems_ComboBox("ShiftWithWeeklyOff", drp_Thursday, "", false, "", true, false);
        LM.GetItems_ComboBox("ShiftWithWeeklyOff", drp_Friday, "", false, "", true, false);
        LM.GetItems_ComboBox("ShiftWithWeeklyOff", drp_Saturday, "", false, "", true, false);
        LM.GetItems_ComboBox("ShiftWithWeeklyOff", drp_Sunday, "", false, "", true, false);
        // Each menu item's text is "value:text", so the click handler can split it back into the
        // shift id and the code shown in the cell.
        string ShiftIdShiftName;
        foreach (ListItem Item in drp_Sunday.Items)
        {
             // Taken from drp_Sunday only; since all seven lists come from the same source, the
             // menu mirrors any one of them.
             ShiftIdShiftName = Item.Value +":"+Item.Text;
            RadContextMenu_Shift.Items.Add(new RadMenuItem(ShiftIdShiftName));
        }        
    }
    /// <summary>
    /// Loads one stored rotation into the form and switches the save button to "Update"; it expects
    /// LoadShift and the grid binding to have run first.
    /// </summary>
    private void LoadShiftRosterDetails()
    {
        btn_Save.Text = "Update";
        // Re-read from the query string rather than trusting the field, which holds whatever value
        // this request last gave it.
        ShiftRotationMasterId = Request.QueryString["ShiftRotationMasterId"] == null ? 0 : Convert.ToInt32(Request.QueryString["ShiftRotationMasterId"]);
        ShiftRosterManagement SRM = new ShiftRosterManagement();
        ralroNor.ClassObj.ShiftRoster SR = SRM.GetShiftRosterDetails(ShiftRotationMasterId);
        txt_RotationName.Text = SR.ShiftRotationMasterName;
        // Convert.ToDateTime and Convert.ToBoolean below turn the stored values into the types the
        // pickers and checkboxes need.
        dtp_BeginDay.SelectedDate = Convert.ToDateTime(SR.BeginDay);
        dtp_EndDay.SelectedDate = Convert.ToDateTime(SR.EndDay);

        chk_WeeklyOff1.Checked = Convert.ToBoolean(SR.WeeklyOff1);
        chk_WeeklyOff2.Checked = Convert.ToBoolean(SR.WeeklyOff2);
        drp_WeeklyOff1.Text = SR.WeeklyOff1Day;
        drp_WeeklyOff2.Text = SR.WeeklyOff2Day;
        drp_WeeklyOff2Occurence.Text = SR.WeeklyOff2Occurrence;
        // Any value other than "Weekly" is treated as a monthly rotation.
        if (SR.SHIFTROTATIONTYPE == "Weekly")
        {
            rbtn_Weekly.Checked = true;
            // A stored id that is not among the drop-down items makes the SelectedValue assignment
            // throw, and Page_Load's catch stops the load at that point.
            drp_Monday.SelectedValue = SR.MondayShiftId.ToString();
            drp_Tuesday.SelectedValue = SR.TuesdayShiftId.ToString();
            drp_Wednesday.SelectedValue = SR.WednesdayShiftId.ToString();
            drp_Thursday.SelectedValue = SR.ThursdayShiftId.ToString();
            drp_Friday.SelectedValue = SR.FridayShiftId.ToString();
            drp_Saturday.SelectedValue = SR.SaturdayShiftId.ToString();
            drp_Sunday.SelectedValue = SR.SundayShiftId.ToString();

        }
        else
        {
            // Monthly mode: the stored ShiftId1..ShiftId31 values are laid back onto the grid
            // cells.
            rbtn_Monthly.Checked = true;
            int count = 0;
            // Walks the grid row by row and, inside each row, column by column, so cells are
            // visited in the same order PopulateDataGrid wrote the day numbers.
            for (int ItemCount = 0; ItemCount < 31; ItemCount++)
            {
                // Visiting columns in order within a row keeps count equal to the day number: the
                // first row gives days 1 to 7, the second row 8 to 14, and so on.
                foreach (GridColumn column in dg_Monthly.Columns)
                {
                    // Only cells whose text is not null advance count, so each counted cell stands
                    // for one day of the month.
                    if (dg_Monthly.Items[ItemCount][column].Text != null)
                    {
                        count = count + 1;

                        // Each branch below pairs count N with SR.ShiftIdN; for example, count 9
                        // is the "09" cell in the second row, Tue column, which gets ShiftId9.
                        if (count == 1)
                        {
                            // A stored id of 0 means no shift for that day, so the cell keeps only
                            // its day number and an empty tooltip.
                            if (SR.ShiftId1 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId1);
                            // The tooltip carries the shift id, and MonthlyAssignShift and
                            // btn_Save_OnClick read it back; the text only shows the code.
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            // The cell text becomes the day number, a dash and the shift code,
                            // e.g. "01-" followed by the code, which matches what the context menu
                            // writes.
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 2)
                        {
                            if (SR.ShiftId2 != 0)
                            {

                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId2);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 3)
                        {
                            if (SR.ShiftId3 != 0)
                            {                            
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId3);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;

                            }
                        }
                        else if (count == 4)
                        {
                            if (SR.ShiftId4 != 0)
                            {                            
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId4);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 5)
                        {
                            if (SR.ShiftId5 != 0)
                            {                            
                            ShiftManagement SM = new ShiftManagement();                               
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId5);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 6)
                        {
                            if (SR.ShiftId6 != 0)
                            {                            
                            ShiftManagement SM = new ShiftManagement();                                
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId6);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 7)
                        {
                            if (SR.ShiftId7 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId7);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 8)
                        {
                            if (SR.ShiftId8 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId8);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 9)
                        {
                            if (SR.ShiftId9 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId9);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 10)
                        {
                            if (SR.ShiftId10 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId10);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 11)
                        {
                            if (SR.ShiftId11 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId11);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 12)
                        {
                            if (SR.ShiftId12 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId12);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }

                        }
                        else if (count == 13)
                        {
                            if (SR.ShiftId13 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();                               
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId13);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 14)
                        {
                            if (SR.ShiftId14 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId14);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 15)
                        {
                            if (SR.ShiftId15 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId15);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 16)
                        {
                            if (SR.ShiftId16 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId16);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 17)
                        {
                            if (SR.ShiftId17 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId17);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 18)
                        {
                            if (SR.ShiftId18 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId18);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 19)
                        {
                            if (SR.ShiftId19 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();                                
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId19);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 20)
                        {
                            if (SR.ShiftId20 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId20);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 21)
                        {
                            if (SR.ShiftId21 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId21);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 22)
                        {
                            if (SR.ShiftId22 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId22);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 23)
                        {
                            if (SR.ShiftId23 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId23);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 24)
                        {
                            if (SR.ShiftId24 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId24);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 25)
                        {
                            if (SR.ShiftId25 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId25);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 26)
                        {
                            if (SR.ShiftId26 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId26);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 27)
                        {
                            if (SR.ShiftId27 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId27);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 28)
                        {
                            if (SR.ShiftId28 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId28);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 29)
                        {
                            if (SR.ShiftId29 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId29);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;

                            }
                        }
                        else if (count == 30)
                        {
                            if (SR.ShiftId30 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId30);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                        else if (count == 31)
                        {
                            if (SR.ShiftId31 != 0)
                            {
                            ShiftManagement SM = new ShiftManagement();
                            Shift _Shift = SM.GetShiftDetails(SR.ShiftId31);
                            dg_Monthly.Items[ItemCount][column].ToolTip = _Shift.ShiftId.ToString();
                            dg_Monthly.Items[ItemCount][column].Text = dg_Monthly.Items[ItemCount][column].Text.ToString() + "-" + _Shift.ShiftCode;
                            }
                        }
                    }
                }
            }


        }

    }
    /// <summary>
    /// Applies the chosen menu shift to every selected grid cell; choosing an id of 0 or less
    /// clears the cells instead.
    /// </summary>
    protected void RadContextMenu_Shift_OnItemClick(object sender, Telerik.Web.UI.RadMenuEventArgs e)
    {
        // Splits the "value:text" string built in LoadShift; if the shift text itself holds a
        // colon, only the part before it is kept as the code.
        SelectedShiftCode = e.Item.Text.ToString().Split(':')[1];
        SelectedShiftId = e.Item.Text.ToString().Split(':')[0];
        // Only cells selected in the grid are changed; other days keep their current assignment.
        foreach (GridTableCell item in dg_Monthly.SelectedCells)
        {
            // Strips any earlier "-code" suffix, leaving the two-digit day number, so applying a
            // new shift replaces the old one instead of adding to it.
            item.Text = item.Text.ToString().Length > 2 ? item.Text.ToString().Remove(2) : item.Text;
            item.ToolTip = "";
            // The tooltip is cleared first, so a cell without a positive id is read as unassigned
            // by MonthlyAssignShift and btn_Save_OnClick.
            if (Convert.ToInt32(SelectedShiftId) > 0)
            {
                item.Text = item.Text.ToString() + "-" + SelectedShiftCode;
                item.ToolTip = SelectedShiftId;
            }
        }
    }
    /// <summary>
    /// Validates the date range, gathers every form value into htParameters, builds the per-date
    /// assignments for the chosen mode, and hands both to the data layer in a single call.
    /// </summary>
    public void btn_Save_OnClick(object sender, EventArgs e)
    {
        // A comparison with an empty picker is false, so this check only catches a begin date
        // later than a set end date.
        if (dtp_BeginDay.SelectedDate > dtp_EndDay.SelectedDate)
        {
            lbl_Error.Text = "Begin Date should not be greater than End Date.";
            return;
        }
        // sWhere stays empty for a new rotation and becomes " ShiftRotationMasterId=N" when
        // editing, e.g. " ShiftRotationMasterId=12" for id 12.
        string sWhere = string.Empty;
        Hashtable htParameters = new Hashtable();
        ShiftRotationMasterId = Request.QueryString["ShiftRotationMasterId"] == null ? 0 : Convert.ToInt32(Request.QueryString["ShiftRotationMasterId"]);
        if (ShiftRotationMasterId != 0)
        {
            sWhere = " ShiftRotationMasterId=" + ShiftRotationMasterId.ToString();
        }
        // The id is always added, 0 for a new rotation.
        htParameters.Add("ShiftRotationMasterId", ShiftRotationMasterId);
        htParameters.Add("ShiftRotationMasterName", txt_RotationName.Text.Trim());
        // SelectedDate.Value throws if a picker has no date, so both dates must be chosen before
        // saving.
        htParameters.Add("BeginDay", dtp_BeginDay.SelectedDate.Value.ToString("yyyy-MM-dd"));
        htParameters.Add("EndDay", dtp_EndDay.SelectedDate.Value.ToString("yyyy-MM-dd"));
        // The type string must be "Weekly" for LoadShiftRosterDetails to reload this rotation in
        // weekly mode; anything else reloads as monthly.
        htParameters.Add("SHIFTROTATIONTYPE", (rbtn_Weekly.Checked == true) ? "Weekly" : "Monthly");
        htParameters.Add("MondayShiftId", drp_Monday.SelectedValue);
        htParameters.Add("TuesdayShiftId", drp_Tuesday.SelectedValue);
        htParameters.Add("WednesdayShiftId", drp_Wednesday.SelectedValue);
        htParameters.Add("ThursdayShiftId", drp_Thursday.SelectedValue);
        htParameters.Add("FridayShiftId", drp_Friday.SelectedValue);
        htParameters.Add("SaturdayShiftId", drp_Saturday.SelectedValue);
        htParameters.Add("SundayShiftId", drp_Sunday.SelectedValue);
        // count is the day number of each counted cell and produces the keys ShiftId1..ShiftId31,
        // the same ones LoadShiftRosterDetails reads back.
        int count = 0;
        // All weekday and grid values are saved whatever mode is selected; only the date lists
        // below depend on the mode.
        for (int ItemCount = 0; ItemCount < dg_Monthly.Items.Count; ItemCount++)
        {
            foreach (GridColumn column in dg_Monthly.Columns)
            {
                // Cells with null text are skipped without advancing count, so key numbers stay in
                // line with day numbers.
                if (dg_Monthly.Items[ItemCount][column].Text != null)
                {
                    count = count + 1;
                    // Cells past day 31 add no key, so Hashtable.Add never hits a duplicate or an
                    // out-of-range ShiftId key.
                    if (count > 31)
                    {
                        break;
                    }
                    // A cell with a shift keeps its id in the tooltip; one without gets "0", the
                    // value LoadShiftRosterDetails treats as no shift.
                    if (dg_Monthly.Items[ItemCount][column].ToolTip != null && dg_Monthly.Items[ItemCount][column].ToolTip != "")
                    {
                        htParameters.Add("ShiftId" + count.ToString(), dg_Monthly.Items[ItemCount][column].ToolTip);
                    }
                    else
                    {
                        htParameters.Add("ShiftId" + count.ToString(), "0");
                    }
                }
            }
        }
        // Convert.ToInt32 on a bool gives 1 for checked and 0 for unchecked.
        htParameters.Add("WeeklyOff1", Convert.ToInt32(chk_WeeklyOff1.Checked));
        htParameters.Add("WeeklyOff2", Convert.ToInt32(chk_WeeklyOff2.Checked));
        htParameters.Add("WeeklyOff1Day", drp_WeeklyOff1.Text);
        htParameters.Add("WeeklyOff2Day", drp_WeeklyOff2.Text);
        htParameters.Add("WeeklyOff2Occurrence", drp_WeeklyOff2Occurence.Text);

        // The two lists are parallel: index i in the date list pairs with index i in the shift-id
        // list.
        ArrayList objDateArrayList = new ArrayList();
        ArrayList objShiftIdsArrayList = new ArrayList();

        // The radio button picks which rule set expands the date range into per-date shift
        // assignments.
        if (rbtn_Weekly.Checked == true)
        {
            WeeklyAssignShift(ref objDateArrayList, ref objShiftIdsArrayList);
        }
        else
        {
            MonthlyAssignShift(ref objDateArrayList, ref objShiftIdsArrayList);
        }

        // The parameters, where clause and both lists go in a single call, and the returned string
        // is shown as the page's message.
        ShiftRosterManagement SRM = new ShiftRosterManagement();
        String Result = SRM.AddorEditShiftRotationMaster(htParameters, sWhere, objDateArrayList, objShiftIdsArrayList);
        lbl_Error.Text = Result;
    }
    /// <summary>
    /// Builds the fixed calendar grid of day numbers 01 to 31, seven to a row, used by the monthly
    /// mode.
    /// </summary>
    public void PopulateDataGrid()
    {

        // Column names are fixed labels; a cell's position is not tied to the real weekday of that
        // day in any month.
        DataTable dt = new DataTable();
        dt.Columns.Add("Mon");
        dt.Columns.Add("Tue");
        dt.Columns.Add("Wed");
        dt.Columns.Add("Thu");
        dt.Columns.Add("Fri");
        dt.Columns.Add("Sat");
        dt.Columns.Add("Sun");
        // Day numbers are two-digit strings, so Remove(2) on the cell text and Day.ToString("00")
        // in MonthlyAssignShift match them exactly.
        dt.Rows.Add("01", "02", "03", "04", "05", "06", "07");
        dt.Rows.Add("08", "09", "10", "11", "12", "13", "14");
        dt.Rows.Add("15", "16", "17", "18", "19", "20", "21");
        dt.Rows.Add("22", "23", "24", "25", "26", "27", "28");
        // The last row has only three values; its other four columns are left null in the table.
        dt.Rows.Add("29", "30", "31");

        // Only the data source is set; the grid binds it itself after NeedDataSource returns.
        dg_Monthly.DataSource = dt;
    }

    /// <summary>
    /// Walks each day from begin to end, adding a date and shift id for weekly-off days and for
    /// weekdays whose drop-down holds a nonzero shift.
    /// </summary>
    private void WeeklyAssignShift(ref ArrayList objDateArrayList, ref ArrayList objShiftIdsArrayList)
    {
        // Both pickers must hold a date, or Value throws.
        DateTime DTBegin = dtp_BeginDay.SelectedDate.Value;
        DateTime DTEnd = dtp_EndDay.SelectedDate.Value;
        // The range includes both ends; a one-day range gives one pass.
        while (DTBegin <= DTEnd)
        {
            // The second weekly-off rule is checked before the first; a matching day whose
            // occurrence does not match falls through to the normal rules below.
            if (chk_WeeklyOff2.Checked && DTBegin.DayOfWeek.ToString() == drp_WeeklyOff2.Text)
            {
                // Gives which occurrence of that weekday in the month this is: days 1 to 7 give 1,
                // 8 to 14 give 2, 29 to 31 give 5; e.g. day 10 gives (10+6)/7 = 2.
                int Occurrence = (DTBegin.Day + 6) / 7;
                // Weekly-off days are recorded with shift id 1, and the loop advances and
                // continues so the weekday rules below are skipped for that date.
                if (drp_WeeklyOff2Occurence.Text == "Every")
                {
                    objDateArrayList.Add(DTBegin);
                    objShiftIdsArrayList.Add(1);
                    DTBegin=DTBegin.AddDays(1);

                    continue;
                }
                else if (drp_WeeklyOff2Occurence.Text == "Alt(2,4)")
                {
                    if (Occurrence == 2 || Occurrence == 4)
                    {
                        objDateArrayList.Add(DTBegin);
                        objShiftIdsArrayList.Add(1);
                        DTBegin = DTBegin.AddDays(1);

                        continue;
                    }
                }
                else if (drp_WeeklyOff2Occurence.Text == "Alt(1,3,5)")
                {
                    if (Occurrence == 1 || Occurrence == 3 || Occurrence == 5)
                    {
                        objDateArrayList.Add(DTBegin);
                        objShiftIdsArrayList.Add(1);
                        DTBegin = DTBegin.AddDays(1);

                        continue;
                    }
                }
                else if (drp_WeeklyOff2Occurence.Text == "1st" && Occurrence == 1)
                {
                    objDateArrayList.Add(DTBegin);
                    objShiftIdsArrayList.Add(1);
                    DTBegin = DTBegin.AddDays(1);

                    continue;
                }
                else if (drp_WeeklyOff2Occurence.Text == "2nd" && Occurrence == 2)
                {
                    objDateArrayList.Add(DTBegin);
                    objShiftIdsArrayList.Add(1);
                    DTBegin = DTBegin.AddDays(1);

                    continue;
                }
                else if (drp_WeeklyOff2Occurence.Text == "3rd" && Occurrence == 3)
                {
                    objDateArrayList.Add(DTBegin);
                    objShiftIdsArrayList.Add(1);
                    DTBegin = DTBegin.AddDays(1);

                    continue;
                }
                else if (drp_WeeklyOff2Occurence.Text == "4th" && Occurrence == 4)
                {
                    objDateArrayList.Add(DTBegin);
                    objShiftIdsArrayList.Add(1);
                    DTBegin = DTBegin.AddDays(1);

                    continue;
                }
                else if (drp_WeeklyOff2Occurence.Text == "5th" && Occurrence == 5)
                {
                    objDateArrayList.Add(DTBegin);
                    objShiftIdsArrayList.Add(1);
                    DTBegin = DTBegin.AddDays(1);

                    continue;
                }
            }
            // The first weekly-off day applies in every week it falls in and, like the second
            // rule, records shift id 1.
            if (chk_WeeklyOff1.Checked && DTBegin.DayOfWeek.ToString() == drp_WeeklyOff1.Text)
            {
                objDateArrayList.Add(DTBegin);
                objShiftIdsArrayList.Add(1);
            }
            else if (DTBegin.DayOfWeek == DayOfWeek.Monday && Convert.ToInt32(drp_Monday.SelectedValue) != 0)
            {
                objDateArrayList.Add(DTBegin);
                objShiftIdsArrayList.Add(drp_Monday.SelectedValue);
            }
            else if (DTBegin.DayOfWeek == DayOfWeek.Tuesday && Convert.ToInt32(drp_Tuesday.SelectedValue) != 0)
            {
                objDateArrayList.Add(DTBegin);
                objShiftIdsArrayList.Add(drp_Tuesday.SelectedValue);
            }
            else if (DTBegin.DayOfWeek == DayOfWeek.Wednesday && Convert.ToInt32(drp_Wednesday.SelectedValue) != 0)
            {
                objDateArrayList.Add(DTBegin);
                objShiftIdsArrayList.Add(drp_Wednesday.SelectedValue);
            }
            else if (DTBegin.DayOfWeek == DayOfWeek.Thursday && Convert.ToInt32(drp_Thursday.SelectedValue) != 0)
            {
                objDateArrayList.Add(DTBegin);
                objShiftIdsArrayList.Add(drp_Thursday.SelectedValue);
            }
            else if (DTBegin.DayOfWeek == DayOfWeek.Friday && Convert.ToInt32(drp_Friday.SelectedValue) != 0)
            {
                objDateArrayList.Add(DTBegin);
                objShiftIdsArrayList.Add(drp_Friday.SelectedValue);
            }
            else if (DTBegin.DayOfWeek == DayOfWeek.Saturday && Convert.ToInt32(drp_Saturday.SelectedValue) != 0)
            {
                objDateArrayList.Add(DTBegin);
                objShiftIdsArrayList.Add(drp_Saturday.SelectedValue);
            }
            else if (DTBegin.DayOfWeek == DayOfWeek.Sunday && Convert.ToInt32(drp_Sunday.SelectedValue) != 0)
            {
                objDateArrayList.Add(DTBegin);
                objShiftIdsArrayList.Add(drp_Sunday.SelectedValue);
            }


            // One shared increment for all non-continue paths, so each date is visited once.
            DTBegin = DTBegin.AddDays(1);

        }

    }
    /// <summary>
    /// Like WeeklyAssignShift, but days that are not weekly-off days take the shift assigned to
    /// their day-of-month cell in the grid.
    /// </summary>
    private void MonthlyAssignShift(ref ArrayList objDateArrayList, ref ArrayList objShiftIdsArrayList)
    {

        // Temporary parallel lists map a two-digit day string to a shift id, built from the grid
        // before walking the dates.
        ArrayList objtmpDateArrayList = new ArrayList();
        ArrayList objtmpShiftIdsArrayList = new ArrayList();

        // Grid order gives ascending day numbers, so IndexOf below finds the single entry for each
        // day.
        foreach (GridDataItem item in dg_Monthly.Items)
        {
            foreach (GridColumn column in dg_Monthly.Columns)
            {
                // Only cells with a tooltip carry a shift; cleared cells have an empty tooltip and
                // are left out.
                if (item[column].ToolTip != "")
                {
                    // Remove(2) keeps the leading two-digit day, e.g. "09-" plus a code becomes
                    // "09".
                    objtmpDateArrayList.Add(item[column].Text.ToString().Remove(2));
                    objtmpShiftIdsArrayList.Add(item[column].ToolTip);
                }
            }
        }
        // Both pickers must hold a date, or Value throws.
        DateTime DTBegin = dtp_BeginDay.SelectedDate.Value;
        DateTime DTEnd = dtp_EndDay.SelectedDate.Value;
        while (DTBegin <= DTEnd)
        {
            // Same second weekly-off rules as WeeklyAssignShift, and they override any grid
            // assignment for that date.
            if (chk_WeeklyOff2.Checked && DTBegin.DayOfWeek.ToString() == drp_WeeklyOff2.Text)
            {
                // Days 1 to 7 give occurrence 1, 8 to 14 give 2, 29 to 31 give 5; e.g. day 22
                // gives (22+6)/7 = 4.
                int Occurrence = (DTBegin.Day + 6) / 7;
                if (drp_WeeklyOff2Occurence.Text == "Every")
                {
                    objDateArrayList.Add(DTBegin);
                    objShiftIdsArrayList.Add(1);
                    DTBegin = DTBegin.AddDays(1);

                    continue;
                }
                else if (drp_WeeklyOff2Occurence.Text == "Alt(2,4)")
                {
                    if (Occurrence == 2 || Occurrence == 4)
                    {
                        objDateArrayList.Add(DTBegin);
                        objShiftIdsArrayList.Add(1);
                        DTBegin = DTBegin.AddDays(1);

                        continue;
                    }
                }
                else if (drp_WeeklyOff2Occurence.Text == "Alt(1,3,5)")
                {
                    if (Occurrence == 1 || Occurrence == 3 || Occurrence == 5)
                    {
                        objDateArrayList.Add(DTBegin);
                        objShiftIdsArrayList.Add(1);
                        DTBegin = DTBegin.AddDays(1);

                        continue;
                    }
                }
                else if (drp_WeeklyOff2Occurence.Text == "1st" && Occurrence == 1)
                {
                    objDateArrayList.Add(DTBegin);
                    objShiftIdsArrayList.Add(1);
                    DTBegin = DTBegin.AddDays(1);

                    continue;
                }
                else if (drp_WeeklyOff2Occurence.Text == "2nd" && Occurrence == 2)
                {
                    objDateArrayList.Add(DTBegin);
                    objShiftIdsArrayList.Add(1);
                    DTBegin = DTBegin.AddDays(1);

                    continue;
                }
                else if (drp_WeeklyOff2Occurence.Text == "3rd" && Occurrence == 3)
                {
                    objDateArrayList.Add(DTBegin);
                    objShiftIdsArrayList.Add(1);
                    DTBegin = DTBegin.AddDays(1);

                    continue;
                }
                else if (drp_WeeklyOff2Occurence.Text == "4th" && Occurrence == 4)
                {
                    objDateArrayList.Add(DTBegin);
                    objShiftIdsArrayList.Add(1);
                    DTBegin = DTBegin.AddDays(1);

                    continue;
                }
                else if (drp_WeeklyOff2Occurence.Text == "5th" && Occurrence == 5)
                {
                    objDateArrayList.Add(DTBegin);
                    objShiftIdsArrayList.Add(1);
                    DTBegin = DTBegin.AddDays(1);

                    continue;
                }
            }
            // The first weekly-off day records shift id 1 and takes precedence over the grid.
            if (chk_WeeklyOff1.Checked && DTBegin.DayOfWeek.ToString() == drp_WeeklyOff1.Text)
            {
                objDateArrayList.Add(DTBegin);
                objShiftIdsArrayList.Add(1);
                // Each branch moves to the next day itself, since this loop has no shared
                // increment at the end.
                DTBegin = DTBegin.AddDays(1);
            }
            else
            {
                // The same grid pattern repeats each month; e.g. 15 March and 15 April both look
                // up the "15" cell.
                int tindex = objtmpDateArrayList.IndexOf(DTBegin.Day.ToString("00"));
                // A day with no grid shift is not added, and months shorter than 31 days just
                // never ask for the extra cells.
                if (tindex >= 0)
                {
                    objDateArrayList.Add(DTBegin);
                    objShiftIdsArrayList.Add(objtmpShiftIdsArrayList[tindex]);

                }
                // Advances in both cases, found or not, so the loop always ends at DTEnd.
                DTBegin = DTBegin.AddDays(1);
            }
        }
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
    }


}
