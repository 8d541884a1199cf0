/*
 * Lets an admin add one advertisement row. On the first load the page sets the two field captions.
 * The button click reads the trimmed note and content boxes, inserts them into tbl广告 as
 * parameters, and then writes a success text into the response.
 */
namespace person.admin {
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Data.SqlClient;
    
    
    public class AD_Add : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        protected System.Web.UI.WebControls.Label lblNote;
        
        protected System.Web.UI.WebControls.Label Label1;
        
        protected System.Web.UI.WebControls.TextBox TextBox1;
        
        protected System.Web.UI.WebControls.Label Label3;
        
        protected System.Web.UI.WebControls.TextBox TextBox3;
        
        protected System.Web.UI.WebControls.Button btnew;
        
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        /// <summary>
        /// Hides the base Profile with a cast of the context profile to DefaultProfile, so reading
        /// it throws InvalidCastException if the profile is of another type.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Like Profile, this casts the running application object to the generated global_asax
        /// type on each access.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        protected void Page_Load(object sender, EventArgs e) {
            // Captions are set only on the first request; on postbacks the labels keep their text
            // through view state by default.
            if (!IsPostBack) {
                Label1.Text = "备注";
                Label3.Text = "内容";
            }
        }
        
        protected override void OnInit(EventArgs e) {
            this.InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent() {
        }
        
        protected void btnew_Click(object sender, EventArgs e) {
            this.addnew();
        }
        
        private void addnew() {
            // Trim turns a box holding only spaces into an empty string, so blank fields are
            // stored as empty text rather than NULL.
            string note = TextBox1.Text.Trim();
            string content = TextBox3.Text.Trim();
            
            SqlConnection conn = DB.createConn();
            conn.Open();
            string str = "Insert into  tbl广告(备注,内容) values ( @note, @content)";
            
            SqlCommand insert = new SqlCommand(str, conn);
            insert.Parameters.AddWithValue("@note", note);
            insert.Parameters.AddWithValue("@content", content);
            // The finally block closes the connection even when the insert throws; the exception
            // then propagates and the success text below is skipped.
            try {
                insert.ExecuteNonQuery();
            }
            finally {
                conn.Close();
            }
            // Response.Write during the click handler runs before rendering, so the text appears
            // ahead of the page markup.
            Response.Write("新增成功");
        }
    }
}
