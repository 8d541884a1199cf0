namespace person
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web.UI;
    public class uLogin : System.Web.UI.Page
    {
        #region Web 窗体设计器生成的代码
        protected System.Web.UI.WebControls.TextBox tname;
        protected System.Web.UI.WebControls.TextBox tpass;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;


        #endregion

        protected void Page_Load(object sender, System.EventArgs e)
        {

        }
        protected void Button1_Click(object sender, System.EventArgs e)
        {
            string strpass = this.tpass.Text.Trim();
            SqlConnection myConnection = DB.createConn();
            myConnection.Open();
            //New Line, Input Parameter 
            SqlCommand myCommand = new SqlCommand("select count(*) from tbluser where username=@username and psw=@userpass", myConnection);
            //Username of the input parameter 
            myCommand.Parameters.Add(new SqlParameter("@username", SqlDbType.VarChar, 20));
            myCommand.Parameters["@username"].Value = this.tname.Text.Trim();
            //Password input parameter
            myCommand.Parameters.Add(new SqlParameter("@userpass", SqlDbType.VarChar, 50));
            myCommand.Parameters["@userpass"].Value = strpass;
            try
            {
                //Reading the number of usernames and passwords matching the input parameters 
                int iCount = System.Convert.ToInt32(myCommand.ExecuteScalar());
                //The number of records that match the result is greater than 0: Indicates a match, using the user from the login page name as the Session basis for determining whether the user is logged 

                if (iCount > 0)
                {
                    Session["User"] = this.tname.Text.Trim();
                    //Query whether users have the right to manage WebLog 
                    string strSql = "select * from tblUser where username=@username";
                    SqlDataAdapter myDCommand = new SqlDataAdapter(strSql, myConnection);
                    myDCommand.SelectCommand.Parameters.AddWithValue("@username", tname.Text.Trim());
                    DataSet myDSet = new DataSet();
                    myDCommand.Fill(myDSet, "tblUser");

                    DataRow myRow = myDSet.Tables["tblUser"].Rows[0];
                    Session["kind"] = myRow["kind"].ToString();
                    Session["Categoryid"] = myRow["Categoryid"].ToString();
                    Session["subCategoryid"] = myRow["subCategoryid"].ToString();


                    if (myRow["isApply"].ToString() == "1")
                        Session["admin"] = true;
                    else
                        Session["admin"] = false; 
                     
					

                    //All parameters are granted 
                    Response.Write("<script>parent.location.href='admin/manage.aspx';</script>");
                }
                else
                {
                    //The username and password do not match any of the data 
                    //Erasure Session 
                    Session["User"] = null;
                    Response.Write("<script>alert('对不起，出错了');</script>");
                    Response.Write("<script>parent.location.href='index.aspx';</script>");
                }
            }
            catch
            {
                Session["User"] = null;
                Response.Write("<script>alert('对不起，出错了');</script>");
            }
            finally
            {
                myCommand.Connection.Close();
                myConnection.Close();
            }
        }
    }
}
