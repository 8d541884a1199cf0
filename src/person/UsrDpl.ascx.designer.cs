namespace person
{
    public partial class UsrDpl
    {
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
    }
}
