<%@ Page language="c#" CodeBehind="Class_Edit.aspx.cs" Inherits="person.admin.Class_Edit" %>
<%@ Register TagPrefix="uc1" Namespace="ASP" Assembly="person" %>
<HTML>
	<HEAD>
		<title>Class_Edit</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<TABLE>
				<TR>
					<TD colspan="2"><asp:Label id="Label1" runat="server"></asp:Label> 编号 <asp:Label id="LID" runat="server"></asp:Label></TD>
				</TR>
				<TR>
					<TD><asp:Label id="lTitle" runat="server"></asp:Label></TD>
					<TD><asp:TextBox id="tbtitle" runat="server"></asp:TextBox>
						<asp:RequiredFieldValidator id="Requiredfieldvalidator3" runat="server" ControlToValidate="tbtitle"
							ErrorMessage="请输入名称"></asp:RequiredFieldValidator></TD>
				</TR>
				<TR>
					<TD><asp:Label id="l1" runat="server"></asp:Label></TD>
					<TD><uc1:admin_usrdpl_ascx id="t1" runat="server" uTable="大类" uTxtFiled="sName" uVauleFiled="sName"></uc1:admin_usrdpl_ascx></TD>
				</TR>
				<TR>
					<TD></TD>
					<TD><asp:Button id="Button1" runat="server" Text="修改" OnClick="Button1_Click"></asp:Button>
						<a href="Class_Manage.aspx">返回</a></TD>
				</TR>
			</TABLE>
		</form>
	</body>
</HTML>
