<%@ Page Language="C#" CodeBehind="hfmyBBS_Add.aspx.cs" ValidateRequest="false" Inherits="person.admin.hfmyBBS_Add" %>
<HTML>
	<HEAD>
		<title>回复帖子</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<TABLE cellSpacing="1" cellPadding="4" width="534" border="0">
				<TR>
					<TD colspan="2"><b>回复帖子</b></TD>
				</TR>
				<TR>
					<TD align="right" bgColor="#F0F5F9"><asp:Label id="Label1" runat="server"></asp:Label></TD>
					<TD bgColor="#F0F5F9"><asp:TextBox id="TextBox1" runat="server"></asp:TextBox></TD>
				</TR>
				<TR>
					<TD align="right" bgColor="#F0F5F9"><asp:Label id="Label3" runat="server"></asp:Label></TD>
					<TD bgColor="#F0F5F9"><asp:TextBox id="TextBox3" runat="server" TextMode="MultiLine" Rows="6" Columns="50"></asp:TextBox></TD>
				</TR>
				<TR>
					<TD></TD>
					<TD><asp:Button id="btnew" runat="server" Text="提交" OnClick="btnew_Click"></asp:Button>
						<asp:Button id="Button2" runat="server" Text="修改" OnClick="Button2_Click"></asp:Button>
						<asp:Button id="Button1" runat="server" Text="删除" OnClick="Button1_Click"></asp:Button></TD>
				</TR>
			</TABLE>
		</form>
	</body>
</HTML>
