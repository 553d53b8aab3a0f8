/*
 * Maintains the ApprovalWorkFlow table. AddorEditWorkFlow checks the name for presence and
 * uniqueness, then builds an update or insert statement from the ApprovalWorkFlow object's fields,
 * passing every text value through EscapeSql. The delete and read methods work by id.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using eTimeMate;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public class DefineWorkFlowManagement : DatabaseGlobal
    {
        /// <summary>
        /// An ApprovalWorkFlowId above zero updates that row by id; otherwise a new row is
        /// inserted. Validation uses the same id, so an edited workflow may keep its own name.
        /// </summary>
        public string AddorEditWorkFlow(ApprovalWorkFlow objApprovalWorkFlow )
        {
           string txt= validateWorkFlow(objApprovalWorkFlow.ApprovalWorkFlowId.ToString(), objApprovalWorkFlow.WorkFlowName);
            string SQL = "";
           if (txt=="")
           {
               if (Convert.ToInt32(objApprovalWorkFlow.ApprovalWorkFlowId)>0)
               {
                   SQL = "Update ApprovalWorkFlow set WorkFlowName='" + EscapeSql(objApprovalWorkFlow.WorkFlowName) + "',WorkFlowDescription='" + EscapeSql(objApprovalWorkFlow.WorkFlowDescription) + "',RoleGroup1Id=" + objApprovalWorkFlow.RoleGroup1Id + ",RoleGroup2Id=" + objApprovalWorkFlow.RoleGroup2Id + ",RoleGroup3Id=" + objApprovalWorkFlow.RoleGroup3Id + ",EntityType='" + EscapeSql(objApprovalWorkFlow.EntityType) + "' where ApprovalWorkFlowId=" + objApprovalWorkFlow.ApprovalWorkFlowId;
                   eTime_ExecuteNonQuery(SQL);
                   return "Work Flow Updated Successfully.";
               }
               else
               {
                   SQL="Insert into ApprovalWorkFlow(WorkFlowName,WorkFlowDescription,RoleGroup1Id,RoleGroup2Id,RoleGroup3Id,EntityType) values('"+EscapeSql(objApprovalWorkFlow.WorkFlowName)+ "','" +EscapeSql(objApprovalWorkFlow.WorkFlowDescription)+ "','" +objApprovalWorkFlow.RoleGroup1Id + "','" + objApprovalWorkFlow.RoleGroup2Id + "','" + objApprovalWorkFlow.RoleGroup3Id + "','" + EscapeSql(objApprovalWorkFlow.EntityType) + "')";
                   eTime_ExecuteNonQuery(SQL);
                   return "Work Flow Added Successfully.";
               }
           }
           else
           {
               return txt;
           }
        }
       
       /// <summary>
       /// Blank names are rejected before any query runs. Otherwise it counts rows with the same
       /// name but a different id. For a new record the id is 0, so any existing row with that name
       /// blocks it. When editing id 5 named X, row 5 itself is excluded, the count is 0 and the
       /// name passes.
       /// </summary>
       public string validateWorkFlow(string ApprovalWorkFlowId, string WorkFlowName)
       {
         
           if (WorkFlowName.Trim()=="")
           {
               return "Please enter the WorkFlowName.";
           }
           else
           {
               string SQL = "SELECT Count(*) from ApprovalWorkFlow where WorkFlowName='" + EscapeSql(WorkFlowName) + "' and ApprovalWorkFlowId<>" + ApprovalWorkFlowId;
               int i = Convert.ToInt32(eTime_ExecuteScalar(SQL));
               if (i > 0)
               {
                   return "WorkFlowName is already exists";
               }
               return "";
           }
         
       }
       /// <summary>
       /// Returns the success text whether or not a row matched.
       /// </summary>
       public string DeleteWorkFlow(int ApprovalWorkFlowId)
       {
           string SQL = "Delete from ApprovalWorkFlow where ApprovalWorkFlowId=" + ApprovalWorkFlowId.ToString();
           eTime_ExecuteNonQuery(SQL);
           return "Work Flow Deleted Successfully.";
       }
       /// <summary>
       /// Returns an empty ApprovalWorkFlow when no row matches. The three role group ids are
       /// converted to Int16 and must not be null.
       /// </summary>
       public ApprovalWorkFlow GetApprovalWorkFlowDetails(int ApprovalWorkFlowId)
       {
           ApprovalWorkFlow objApprovalWorkFlow = new ApprovalWorkFlow();
           string SQL = "select * from ApprovalWorkFlow where ApprovalWorkFlowId=" + ApprovalWorkFlowId.ToString();
           OleDbDataReader objDR = eTime_ExecuteReader(SQL);
           if (objDR.Read())
           {
              
               objApprovalWorkFlow.WorkFlowName = objDR["WorkFlowName"].ToString();
               objApprovalWorkFlow.WorkFlowDescription = objDR["WorkFlowDescription"].ToString();
               objApprovalWorkFlow.RoleGroup1Id = Convert.ToInt16(objDR["RoleGroup1Id"]);
               objApprovalWorkFlow.RoleGroup2Id = Convert.ToInt16(objDR["RoleGroup2Id"]);
               objApprovalWorkFlow.RoleGroup3Id = Convert.ToInt16(objDR["RoleGroup3Id"]);
               objApprovalWorkFlow.EntityType = objDR["EntityType"].ToString();
       
           }
           objDR.Close();
           return objApprovalWorkFlow;
       }

       /// <summary>
       /// Doubles each single quote so the value stays inside its quoted SQL literal; for example,
       /// O'Neil becomes O''Neil. Convert.ToString turns null into an empty string.
       /// </summary>
       private static string EscapeSql(object value)
       {
           return Convert.ToString(value).Replace("'", "''");
       }

    }
}
