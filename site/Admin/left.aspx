<%@ Page Language="C#" CodeBehind="left.aspx.cs" Inherits="person.admin.left1" %>
<HTML>
	<HEAD>
		<title>left</title>
	</HEAD>
	<body>
		<TABLE cellSpacing="0" cellPadding="0" width="112" border="0">
			<tr><td height="22" align="center"><a href="Info_Admin.aspx" target="mainFrame">管理员</a></td></tr>
			<tr><td height="22" align="center"><a href="Info_Bmzd.aspx?tblName=大类" target="mainFrame">大类管理</a></td></tr>
			<tr><td height="22" align="center"><a href="Class_Add.aspx" target="mainFrame">添加子类</a></td></tr>
			<tr><td height="22" align="center"><a href="Class_Manage.aspx" target="mainFrame">会议资料</a></td></tr>
			<tr><td height="22" align="center"><a href="UserManager_Add.aspx" target="mainFrame">添加版主</a></td></tr>
			<tr><td height="22" align="center"><a href="UserManager_Manage.aspx" target="mainFrame">版主管理</a></td></tr>
			<tr><td height="22" align="center"><a href="View_User.aspx" target="mainFrame">会员管理</a></td></tr>
			<tr><td height="22" align="center"><a href="../main.aspx?kind=0" target="mainFrame">会员资料</a></td></tr>
			<tr><td height="22" align="center"><a href="../AD_Manage.aspx" target="mainFrame">广告管理</a></td></tr>
			<tr><td height="22" align="center"><a href="findmyBBS.aspx" target="mainFrame">搜索帖子</a></td></tr>
<%= sCate %>
			<tr><td height="22" align="center"><a href="admin_exit.aspx" target="mainFrame">退出</a></td></tr>
		</TABLE>
	</body>
</HTML>
