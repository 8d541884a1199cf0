<%@ Page language="c#" CodeBehind="admin_exit.aspx.cs" AutoEventWireup="true" Inherits="person.admin.admin_exit" %>
<HTML>
	<HEAD>
		<title>admin_exit</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<FONT face="宋体"></FONT>
		</form>
	</body>
</HTML>
