<%@ Page Language="C#" CodeBehind="Default.aspx.cs" Inherits="person.admin._default" %>
<HTML>
	<HEAD>
		<title>管理登录</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<TABLE>
				<TR>
					<TD>用户名</TD>
					<TD><asp:TextBox id="tname" runat="server"></asp:TextBox>
						<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="tname" ErrorMessage="*"></asp:RequiredFieldValidator></TD>
				</TR>
				<TR>
					<TD>密码</TD>
					<TD><asp:TextBox id="tpass" runat="server" TextMode="Password"></asp:TextBox>
						<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="tpass" ErrorMessage="*"></asp:RequiredFieldValidator></TD>
				</TR>
				<TR>
					<TD></TD>
					<TD><asp:ImageButton id="ImageButton1" runat="server" AlternateText="登录" OnClick="ImageButton1_Click"></asp:ImageButton>
						<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../index.aspx">返回首页</asp:HyperLink></TD>
				</TR>
			</TABLE>
		</form>
	</body>
</HTML>
