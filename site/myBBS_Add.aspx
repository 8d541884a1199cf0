<%@ Page language="c#" Codebehind="myBBS_Add.aspx.cs" ValidateRequest="false" Inherits="person.admin.myBBS_Add" %>
<HTML>
	<HEAD>
		<base target="_top">
		<meta content="Microsoft Visual Studio 7.0" name="GENERATOR">
		<link href="/css/style.css" type="text/css" rel="stylesheet">
	</HEAD>
	<body bgColor="#ffffff" leftMargin="0" topMargin="0" marginheight="0" marginwidth="0">
		<form id="Form1" method="post" runat="server">
			<font face="楷体_GB2312">
				<TABLE height="19" cellSpacing="0" cellPadding="0" width="770" bgColor="#e6f3fd" border="0">
					<TR>
						<TD vAlign="middle" align="middle" width="107" height="28">
							<TABLE cellSpacing="0" cellPadding="0" width="770" border="0" align="center" >
								<TR>
									<TD width="131" height="32" align="center"> <font color="#006699"><b>发布主题帖子</b></font></td><td width="20">&nbsp;</td><td width="50"><a href="/GotoBackur.aspx">返回</a></TD>
									<TD align="center" width="580"></TD>
								</TR>
							</TABLE>
							<table border="0">
								<tr>
									<td  bgcolor="#E2ECF4"><font color="#0066cc">欢迎你发表言论！ 目前发表文章仅支持1M以内小图片，不支持视频和附件发布！</font></td>
								</tr>
							</table>
						</TD>
					</TR>
					<TR>
						<TD vAlign="middle" bgColor="#c8e8fd" vAlign="top" width="700">
							<TABLE cellSpacing="1" cellPadding="4" width="534" border="0">
								<TR>
									<TD width="91" height="27" align="right" bgColor="#F0F5F9">
                                        <asp:Label ID="Label1" runat="server" Text="Label"></asp:Label></TD>
									<TD bgColor="#F0F5F9" style="width: 546px; height: 27px;">
                                        <asp:TextBox ID="TextBox1" runat="server"></asp:TextBox></TD>
								</TR>
								<TR>
									<TD align="center" bgColor="#F0F5F9" style="width: 91px; height: 24px;">&nbsp;
                                        <asp:Label ID="Label3" runat="server" Text="Label"></asp:Label></TD>
									<TD style="width: 546px; height: 24px;">
                                        <asp:TextBox ID="TextBox3" runat="server" TextMode="MultiLine" Rows="6" Columns="50"></asp:TextBox></TD>
								</TR>
								<TR>
									<TD bgColor="#F0F5F9" style="width: 91px"></TD>
									<TD width="257" style="width: 546px">
                                        <asp:Button ID="btnew" runat="server" Text="提交" OnClick="btnew_Click" />
                                        <asp:Button ID="Button2" runat="server" Text="修改" OnClick="Button2_Click"/>
                                        &nbsp; &nbsp; &nbsp; &nbsp; &nbsp; &nbsp; &nbsp; &nbsp; &nbsp; &nbsp;&nbsp; &nbsp;<asp:Button ID="Button1" runat="server" Text="删除帖子" OnClick="Button1_Click" /></TD>
								</TR>
							</TABLE>
						</TD>
					</TR>
				</TABLE>
			</font>
		</form>
	</body>
</HTML>
