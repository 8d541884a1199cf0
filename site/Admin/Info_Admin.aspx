<%@ Page language="c#" CodeBehind="Info_Admin.aspx.cs" Inherits="person.admin.Info_Admin" %>
<HTML>
	<HEAD>
		<title>Info_Admin</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<TABLE>
				<TR>
					<TD>管理员列表 共 <asp:Label id="lbl_count" runat="server"></asp:Label> 个
						<asp:Label id="lbl_noResult" runat="server" Visible="False">没有管理员</asp:Label></TD>
				</TR>
				<TR>
					<TD>
						<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" CellPadding="4">
							<HeaderStyle Font-Bold="True"></HeaderStyle>
							<Columns>
								<asp:BoundColumn DataField="id" HeaderText="编号"></asp:BoundColumn>
								<asp:BoundColumn DataField="username" HeaderText="用户名"></asp:BoundColumn>
								<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
							</Columns>
						</asp:DataGrid></TD>
				</TR>
				<TR>
					<TD>用户名 <asp:TextBox id="txtTitle" runat="server"></asp:TextBox>
						密码 <asp:TextBox id="txtPsw" runat="server"></asp:TextBox>
						<asp:Button id="Button1" runat="server" Text="添加" OnClick="Button1_Click"></asp:Button></TD>
				</TR>
			</TABLE>
		</form>
	</body>
</HTML>
