<%@ Page language="c#" CodeBehind="AD_Edit.aspx.cs" ValidateRequest="false" Inherits="person.admin.AD_Edit" %>
<HTML>
	<HEAD>
		<title>AD_Edit</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<TABLE>
				<TR>
					<TD colspan="2"><asp:Label id="Label1" runat="server">修改广告</asp:Label> 编号 <asp:Label id="LID" runat="server"></asp:Label></TD>
				</TR>
				<TR>
					<TD><asp:Label id="Label2" runat="server"></asp:Label></TD>
					<TD><asp:TextBox id="TextBox1" runat="server"></asp:TextBox></TD>
				</TR>
				<TR>
					<TD><asp:Label id="Label4" runat="server"></asp:Label></TD>
					<TD><asp:TextBox id="TextBox3" runat="server" TextMode="MultiLine"></asp:TextBox></TD>
				</TR>
				<TR>
					<TD></TD>
					<TD><asp:Button id="Button1" runat="server" Text="修改" OnClick="Button1_Click"></asp:Button>
						<a href="AD_Manage.aspx">返回</a></TD>
				</TR>
			</TABLE>
		</form>
	</body>
</HTML>
