<%@ Page Language="C#" CodeBehind="manage.aspx.cs" Inherits="person.admin.manage" %>
<HTML>
	<HEAD>
		<title>person</title>
	</HEAD>
	<frameset cols="150,*">
		<frame name="slinK" src="<%= slinK %>">
		<frame name="mainFrame" src="hotBBS.aspx">
	</frameset>
</HTML>
