/*
 * Lists and edits a two-column table (sName, iDesc) whose name arrives as tblName in the request
 * and is kept in session. GetTabName restores the name and accepts only 大类 or bmzd; for anything
 * else it alerts and ends the response. The name is spliced into the SELECT, INSERT, UPDATE and
 * DELETE text, while the values go in as parameters through ExeSql. An Editid parameter switches
 * to edit mode: the id is stored in EditButton.ToolTip, the boxes are prefilled, and a save swaps
 * back to add mode.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace person.admin
{
	public partial class Info_Bmzd : System.Web.UI.Page, IRequiresSessionState
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label lbl_noResult;
		protected System.Web.UI.WebControls.Label lbl_count;
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.TextBox txtRate;
		protected System.Web.UI.WebControls.Button AddButton;
		protected System.Web.UI.WebControls.Button EditButton;

		/// <summary>
		/// tblName lives for one request only, so each postback handler that builds SQL calls
		/// GetTabName first to reload it from session.
		/// </summary>
		public string tblName;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)Context.Profile;}
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}

		private void GetTabName() //判断传来的值是否存在
		{
			if (Session["tblName"] != null)
			{
				tblName = (string)Session["tblName"];
			}

			// A null or other name falls to the else branch, where Response.End stops the page
			// before any query is built with it.
			if (tblName == "大类" || tblName == "bmzd")
			{
				Label1.Text = tblName.ToString();//显示标示
			}
			else
			{
				Response.Write("<script>alert(\"表数据丢失!\");</script>");
				Response.End();
			}

		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// A name in the request overrides the session value; without one, the value stored
				// by an earlier request is reused.
				if(Request.Params["tblName"]!=null)
				{
					Session["tblName"] = Request.Params["tblName"];
				}
				GetTabName();
				if(Request.Params["Editid"]!=null)
					{
						AddButton.Visible =false;
						EditButton.Visible =true;
						// ToolTip carries the edited id across postbacks through view state;
						// EditButton_Click and getFieldVaule read it as the @id value.
						EditButton.ToolTip =Request.Params["Editid"];
				
						txtTitle.Text=getFieldVaule("sName");
						txtRate.Text=getFieldVaule("iDesc");
					}
					BindGrid();
			}
		}

		private bool CheckPut()
		{
			GetTabName();
			// Both fields are required after trimming. On failure the alert script is written into
			// the response and the callers skip the write but still rebind.
			if(txtTitle.Text.Trim()=="" ||txtRate.Text.Trim()=="")
			{
				Response.Write("<script>alert(\"请输入完整资料!\");</script>"); 
				return false;
			}
			return true;
		}

		protected void EditButton_Click(object sender, System.EventArgs e)
		{
			if(CheckPut())
			{
				// The id comes from EditButton.ToolTip; iDesc is sent as a string parameter and
				// converted by the server to the column type.
				string updateSql = "Update "+tblName+" set sName= @sName,iDesc=@iDesc where id=@id";
				ExeSql(updateSql, new SqlParameter("@sName", txtTitle.Text.Trim()), new SqlParameter("@iDesc", txtRate.Text.Trim()), new SqlParameter("@id", EditButton.ToolTip));
			}
			// Rebinding and the button reset run even when validation fails, so a rejected edit
			// drops back to add mode with the typed text still in the boxes.
			BindGrid();
			AddButton.Visible=true;
			EditButton.Visible =false;
		}

		protected void AddButton_Click(object sender, System.EventArgs e)
		{
			if(CheckPut())
			{
				//插入数据
				string addSql = "Insert into "+tblName+"(sName,iDesc) values ( @sName,@iDesc)";
				ExeSql(addSql, new SqlParameter("@sName", txtTitle.Text.Trim()), new SqlParameter("@iDesc", txtRate.Text.Trim()));
			}
			BindGrid();
		}

		private void BindGrid()//显示列表
		{
			// Rows are listed with the largest iDesc first; for example, values 5, 1 and 3 are
			// shown as 5, 3, 1.
			string strSql ="select * from "+tblName+" order by iDesc desc";
	
			SqlConnection thisConnection = DB.createConn();
			SqlDataAdapter thisAdapter = new SqlDataAdapter(strSql,thisConnection);
			DataSet thisDataSet = new DataSet();
			thisAdapter.Fill(thisDataSet,tblName);
			DataGrid1.DataSource = thisDataSet.Tables[tblName];
			DataGrid1.DataBind();

			//统计数据
			lbl_count.Text =thisDataSet.Tables[tblName].Rows.Count.ToString();           
		}

		/// <summary>
		/// Opens a new connection for each statement, attaches the given parameters and runs the
		/// statement. Closing through myCommand.Connection and then myConnection closes the same
		/// object twice, and the second close does nothing.
		/// </summary>
		private void ExeSql (string str1, params SqlParameter[] parameters)
		{
			SqlConnection myConnection = DB.createConn();
			myConnection.Open();
			SqlCommand myCommand = new SqlCommand(str1, myConnection);
			myCommand.Parameters.AddRange(parameters);
			myCommand.ExecuteNonQuery();
			myCommand.Connection.Close();
			myConnection.Close();
		}

		/// <summary>
		/// Reads the whole row for the id in EditButton.ToolTip and returns one column as text.
		/// Each call runs its own query, so prefilling the two boxes costs two round trips; if no
		/// row matches, Rows[0] throws.
		/// </summary>
		private string getFieldVaule(string strField)
		{
			//返回某个字段的值
			string strSql ="select * from "+tblName+" where id=@id";
	
			SqlConnection thisConnection = DB.createConn();
			thisConnection.Open();
			SqlDataAdapter thisAdapter = new SqlDataAdapter(strSql,thisConnection);
			thisAdapter.SelectCommand.Parameters.AddWithValue("@id", EditButton.ToolTip);
			DataSet thisDataSet = new DataSet();
			thisAdapter.Fill(thisDataSet,tblName);
			thisConnection.Close();

			DataRow dr=thisDataSet.Tables[tblName].Rows[0];
			return dr[strField].ToString();
		}

		/// <summary>
		/// Returns the named column's text for the row whose id is in EditButton.ToolTip, exactly
		/// as getFieldVaule does.
		/// </summary>
		private string isOver(string strField,string sValue)
		{
			//返回某个字段的值
			string strSql ="select * from "+tblName+" where id=@id";
	
			SqlConnection thisConnection = DB.createConn();
			thisConnection.Open();
			SqlDataAdapter thisAdapter = new SqlDataAdapter(strSql,thisConnection);
			thisAdapter.SelectCommand.Parameters.AddWithValue("@id", EditButton.ToolTip);
			DataSet thisDataSet = new DataSet();
			thisAdapter.Fill(thisDataSet,tblName);
			thisConnection.Close();

			DataRow dr=thisDataSet.Tables[tblName].Rows[0];
			return dr[strField].ToString();
		}
		
		#region  Datagird 隔行换色 ,删除确认

		/// <summary>
		/// Only data rows get the hover colour and delete confirmation; header, footer and pager
		/// rows are skipped. Cell index 3 must hold a LinkButton as its first control, or the cast
		/// throws.
		/// </summary>
		protected void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			//Datagird 隔行换色
			if((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
			{			
				// 在鼠标悬停时切换背景色   
				e.Item.Attributes.Add("onmouseover", "c=this.style.backgroundColor;this.style.backgroundColor='#eeeeff'"); 
				//在鼠标离开是恢复背景色   
				e.Item.Attributes.Add("onmouseout", "this.style.backgroundColor=c;"); 
				
				//加入<script>
				((LinkButton)e.Item.Cells[3].Controls[0]).Attributes.Add("onclick","return confirm('真得要删除吗？')");
				
			}

		}
		#endregion

		#region 删除
		protected void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			GetTabName();
			string strSql;
			// DataKeys is indexed by the row's position on the current page, so ItemIndex maps
			// straight to that row's id.
			string idKey= DataGrid1.DataKeys[e.Item.ItemIndex].ToString(); 
			
			// T-SQL accepts DELETE without FROM, so this removes the row with the given id from
			// the chosen table.
			strSql= "delete   "+tblName+" where id=@id";
			ExeSql(strSql, new SqlParameter("@id", idKey));
			BindGrid();
		}
		#endregion

		protected void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The new page index is set before rebinding; GetTabName must run first because
			// tblName is empty on a postback.
			DataGrid1.CurrentPageIndex =e.NewPageIndex;
			GetTabName();
			BindGrid();
		}
	}
}
