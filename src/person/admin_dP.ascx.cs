/*
 * A reusable drop-down user control that fills itself from a database table. The host sets uTable,
 * uTxtFiled and uVauleFiled, and optionally uWhere, uSql and Text, before Page_Load. On the first
 * request Page_Load builds a query, adds one item per row to dplBm and selects the preset Text.
 * ExeSql reloads the list from any query with the same field mapping.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace person
{
    /// <summary>
    ///		admin_dP 的摘要说明。
    /// </summary>
    public class admin_dP : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.DropDownList dplBm;
        private string sTable = "";
        private string sTxtFiled = "";
        private string sVauleFiled = "";
        private string sWhere = "";
        private string sSession = "";
        private string sText = "";
        private string sSql = "";

        protected void Page_Load(object sender, System.EventArgs e)
        {

            if (!IsPostBack)
            {


                string sql;

                SqlConnection conn = DB.createConn();

                sql = "select * from " + sTable;


                // A where clause replaces the ordering: with uWhere set, no order by id desc is
                // added.
                if (sWhere != "")
                {
                    sql = sql + " where " + sWhere;
                }
				else
				{
					sql = sql + " order by id  desc";
				}
                // uSql, when set, overrides everything built above, including uTable and uWhere.
                if (sSql != "")
                {
                    sql = sSql;
                }

                SqlDataAdapter da = new SqlDataAdapter(sql, conn);
                DataSet ds = new DataSet();
                da.Fill(ds);


                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // Each row becomes one item, with the uTxtFiled column as its text and the
                    // uVauleFiled column as its value.
                    dplBm.Items.Add(new ListItem(row[sTxtFiled].ToString(), row[sVauleFiled].ToString()));
                }

                if (sText != "")
                {
                    // ListControl.Text selects by value, so the preset Text is matched against
                    // item values, not display text.
                    dplBm.Text = sText;
                }
            }
        }

        public string uTable
        {
            get{ return sTable;}
            set{sTable=value;}
        }
        public string uTxtFiled
        {
            get{ return sTxtFiled;}
            set{
                   // Appending "" turns null into "", so both null and empty throw.
                   if(value+""=="")
                   { throw new Exception("定义控件UsrDpl uTxtFiled属性没有赋值"); }
                   sTxtFiled=value;
               }
        }
        public string uVauleFiled
        {
            get{ return sVauleFiled;}
            set{
                if(value+""=="")
                { throw new Exception("定义控件UsrDpl uVauleFiled属性没有赋值"); }
                sVauleFiled=value;
            }
        }

        public string uWhere
        {
            get{ return sWhere;}
            set{sWhere=value;}
        }
       [System.ComponentModel.Description("这是显示在属性窗口底部的属性说明")]
        public string uSql
        {
            get{ return sSql;}
            set{sSql=value;}
        }

        public string uSession
        {
            get{ return sSession;}
            set{sSession=value;}
        }

        /// <summary>
        /// The getter returns the selected item's display text, but the setter only stores a value
        /// that is applied at the next first load or ExeSql; with an empty list SelectedItem is
        /// null and the getter throws.
        /// </summary>
        public string Text
        {
            get { return dplBm.SelectedItem.Text; }
            set { 
                sText=value;
                }
        }

        public bool Enabled
        {
            get { return dplBm.Enabled; }
            set { dplBm.Enabled = value; }
        }
        public string Vaule
        {
            get { return dplBm.SelectedItem.Value; }
            set { dplBm.SelectedValue = value; }
        }

       

      


        public void ExeSql(string sql)
        {
        
            SqlConnection conn = DB.createConn();

            SqlDataAdapter da = new SqlDataAdapter(sql, conn);
            DataSet ds = new DataSet();
            da.Fill(ds);
            // Clearing first makes repeated calls replace the items rather than append to them.
            dplBm.Items.Clear();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                dplBm.Items.Add(new ListItem(row[sTxtFiled].ToString(), row[sVauleFiled].ToString()));
            }
            if (sText != "")
            {
                dplBm.Text = sText;
            }
        }

    }
}
