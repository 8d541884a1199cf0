<%@ Page Language="C#" CodeBehind="open_close.aspx.cs" Inherits="person.admin.open_close" %>
<HTML>
	<HEAD>
		<title>open_close</title>
	</HEAD>
	<body>
	</body>
</HTML>
