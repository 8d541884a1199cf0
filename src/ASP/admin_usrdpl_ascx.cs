// The compiled form of Admin/UsrDpl.ascx: a drop-down list dplBm filled by person.admin_dP from
// uTable, uTxtFiled and uVauleFiled. Pages declare it with <%@ Register Namespace="ASP" %>.
namespace ASP {
    using System.Web.UI;
    using System.Web.UI.WebControls;

    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class admin_usrdpl_ascx : person.admin_dP {

        public admin_usrdpl_ascx() {
            AppRelativeVirtualPath = "~/Admin/UsrDpl.ascx";
        }

        private DropDownList __BuildControldplBm() {
            DropDownList @__ctrl = new DropDownList();
            this.dplBm = @__ctrl;
            @__ctrl.ID = "dplBm";
            return @__ctrl;
        }

        private void __BuildControlTree(admin_usrdpl_ascx @__ctrl) {
            IParserAccessor __parser = ((IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(this.__BuildControldplBm());
        }

        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
        }
    }
}
