<%@ Page Language="C#" CodeBehind="uleft.aspx.cs" Inherits="person.admin.uleft" %>
<HTML>
	<HEAD>
		<title>uleft</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<TABLE cellSpacing="0" cellPadding="0" width="112" border="0">
				<tr><td height="22" align="center"><a href="../edit.aspx?id=<%= Server.UrlEncode((string)Session["User"]) %>" target="mainFrame">我的资料</a></td></tr>
				<tr><td height="22" align="center"><a href="../sqEdit.aspx?id=<%= Server.UrlEncode((string)Session["User"]) %>" target="mainFrame">申请认证</a></td></tr>
				<tr><td height="22" align="center"><a href="findmyBBS.aspx" target="mainFrame">搜索帖子</a></td></tr>
				<tr><td height="22" align="center"><a href="hotBBS.aspx" target="mainFrame">热门帖子</a></td></tr>
<%= sCate %>
			</TABLE>
		</form>
	</body>
</HTML>
