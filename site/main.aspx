<%@ Page Language="C#" %>
<%@ Register TagPrefix="uc1" TagName="UsrDpl" Src="UsrDpl.ascx" %>
<HTML>
	<HEAD>
		<title>会员资料</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<uc1:UsrDpl id="UsrDpl1" runat="server"></uc1:UsrDpl>
		</form>
	</body>
</HTML>
