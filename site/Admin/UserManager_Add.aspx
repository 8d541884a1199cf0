<%@ Page language="c#" CodeBehind="UserManager_Add.aspx.cs" Inherits="person.admin.UserManager_Add" %>
<%@ Register TagPrefix="uc1" Namespace="ASP" Assembly="person" %>
<HTML>
	<HEAD>
		<title>UserManager_Add</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<TABLE>
				<TR>
					<TD><asp:Label id="Label1" runat="server"></asp:Label></TD>
					<TD><uc1:admin_usrdpl_ascx id="UsrDpl1" runat="server" uTable="tblUser" uTxtFiled="UserName" uVauleFiled="UserID"></uc1:admin_usrdpl_ascx></TD>
				</TR>
				<TR>
					<TD><asp:Label id="Label2" runat="server"></asp:Label></TD>
					<TD><uc1:admin_usrdpl_ascx id="UsrDpl2" runat="server" uTable="大类" uTxtFiled="sName" uVauleFiled="id"></uc1:admin_usrdpl_ascx>
						<asp:Button id="Button1" runat="server" Text="设为大类版主" OnClick="Button1_Click"></asp:Button></TD>
				</TR>
				<TR>
					<TD><asp:Label id="Label3" runat="server"></asp:Label></TD>
					<TD><uc1:admin_usrdpl_ascx id="UsrDpl3" runat="server" uTable="tblClass" uTxtFiled="名称" uVauleFiled="id"></uc1:admin_usrdpl_ascx>
						<asp:Button id="Button2" runat="server" Text="设为子类版主" OnClick="Button2_Click"></asp:Button></TD>
				</TR>
				<TR>
					<TD></TD>
					<TD><a href="UserManager_Manage.aspx">版主列表</a></TD>
				</TR>
			</TABLE>
		</form>
	</body>
</HTML>
