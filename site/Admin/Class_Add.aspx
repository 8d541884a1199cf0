<%@ Page language="c#" CodeBehind="Class_Add.aspx.cs" Inherits="person.admin.Class_Add" %>
<HTML>
	<HEAD>
		<title>Class_Add</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<TABLE>
				<TR>
					<TD colspan="2"><asp:Label id="Label1" runat="server"></asp:Label></TD>
				</TR>
				<TR>
					<TD><asp:Label id="lTitle" runat="server"></asp:Label></TD>
					<TD><asp:TextBox id="tbtitle" runat="server"></asp:TextBox>
						<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="tbtitle"
							ErrorMessage="请输入名称"></asp:RequiredFieldValidator></TD>
				</TR>
				<TR>
					<TD><asp:Label id="l1" runat="server"></asp:Label></TD>
					<TD><asp:DropDownList id="dplKind" runat="server"></asp:DropDownList></TD>
				</TR>
				<TR>
					<TD></TD>
					<TD><asp:Button id="btnew" runat="server" Text="提交" OnClick="btnew_Click"></asp:Button>
						<a href="Class_Manage.aspx">返回</a></TD>
				</TR>
			</TABLE>
		</form>
	</body>
</HTML>
