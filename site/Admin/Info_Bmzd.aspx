<%@ Page language="c#" CodeBehind="Info_Bmzd.aspx.cs" Inherits="person.admin.Info_Bmzd" %>
<HTML>
	<HEAD>
		<title>Info_Bmzd</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<TABLE>
				<TR>
					<TD><asp:Label id="Label1" runat="server"></asp:Label> 共 <asp:Label id="lbl_count" runat="server"></asp:Label> 条
						<asp:Label id="lbl_noResult" runat="server" Visible="False">没有数据</asp:Label></TD>
				</TR>
				<TR>
					<TD>
						<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" CellPadding="4"
							DataKeyField="id" OnItemDataBound="DataGrid1_ItemDataBound" OnDeleteCommand="DataGrid1_DeleteCommand"
							OnPageIndexChanged="DataGrid1_PageIndexChanged">
							<HeaderStyle Font-Bold="True"></HeaderStyle>
							<Columns>
								<asp:BoundColumn DataField="sName" HeaderText="名称"></asp:BoundColumn>
								<asp:BoundColumn DataField="iDesc" HeaderText="排序"></asp:BoundColumn>
								<asp:HyperLinkColumn Text="编辑" DataNavigateUrlField="id" DataNavigateUrlFormatString="Info_Bmzd.aspx?Editid={0}" HeaderText="编辑"></asp:HyperLinkColumn>
								<asp:ButtonColumn Text="删除" CommandName="Delete" HeaderText="删除"></asp:ButtonColumn>
							</Columns>
						</asp:DataGrid></TD>
				</TR>
				<TR>
					<TD>名称 <asp:TextBox id="txtTitle" runat="server"></asp:TextBox>
						排序 <asp:TextBox id="txtRate" runat="server"></asp:TextBox>
						<asp:Button id="AddButton" runat="server" Text="添加" OnClick="AddButton_Click"></asp:Button>
						<asp:Button id="EditButton" runat="server" Text="修改" Visible="False" OnClick="EditButton_Click"></asp:Button></TD>
				</TR>
			</TABLE>
		</form>
	</body>
</HTML>
