<%@ Page language="c#" CodeBehind="AD_Add.aspx.cs" ValidateRequest="false" Inherits="person.admin.AD_Add" %>
<HTML>
	<HEAD>
		<title>AD_Add</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<TABLE>
				<TR>
					<TD colspan="2">发布广告 <asp:Label id="lblNote" runat="server"></asp:Label></TD>
				</TR>
				<TR>
					<TD><asp:Label id="Label1" runat="server"></asp:Label></TD>
					<TD><asp:TextBox id="TextBox1" runat="server"></asp:TextBox></TD>
				</TR>
				<TR>
					<TD><asp:Label id="Label3" runat="server"></asp:Label></TD>
					<TD><asp:TextBox id="TextBox3" runat="server" TextMode="MultiLine"></asp:TextBox></TD>
				</TR>
				<TR>
					<TD></TD>
					<TD><asp:Button id="btnew" runat="server" Text="提交" OnClick="btnew_Click"></asp:Button>
						<a href="AD_Manage.aspx">返回</a></TD>
				</TR>
			</TABLE>
		</form>
	</body>
</HTML>
