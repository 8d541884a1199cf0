<%@ Page Language="C#" CodeBehind="judge.aspx.cs" Inherits="person.admin.judge" %>
<HTML>
	<HEAD>
		<title>judge</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
		</form>
	</body>
</HTML>
