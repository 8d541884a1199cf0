<%@ Page language="c#" CodeBehind="Class_Manage.aspx.cs" AutoEventWireup="true" Inherits="person.admin.Class_Manage" %>
<HTML>
	<HEAD>
		<title>Class_Manage</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<FONT face="宋体">
				<TABLE>
					<TR>
						<TD style="WIDTH: 51px"></TD>
						<TD><font>
                          <asp:RadioButton id="RadioButton1" runat="server" Checked="True" GroupName="1" Text="名称"></asp:RadioButton>
                          <asp:RadioButton id="RadioButton2" runat="server" GroupName="1" Text="编号"></asp:RadioButton>
                          <asp:TextBox id="TextBox1" runat="server"></asp:TextBox>&nbsp; 大类<asp:DropDownList id="dplKind" runat="server"></asp:DropDownList>
                          <asp:Button id="Button1" runat="server" Text="筛选" OnClick="Button1_Click"></asp:Button>
                          <asp:Button id="Button2" runat="server" Text="返回" OnClick="Button2_Click"></asp:Button></font></TD>
				  </TR>
					<TR>
						<TD style="WIDTH: 51px; HEIGHT: 412px" vAlign="top"></TD>
						<TD style="HEIGHT: 412px" vAlign="top">
							<asp:DataGrid id="dgnew" runat="server" AutoGenerateColumns="False" Width="608px" AllowPaging="True"
								GridLines="None" HorizontalAlign="Center" AllowSorting="True" CellPadding="4" ForeColor="#333333"
								OnSelectedIndexChanged="dgnew_SelectedIndexChanged">
								<AlternatingItemStyle HorizontalAlign="Center" BackColor="White" ForeColor="#284775"></AlternatingItemStyle>
								<ItemStyle HorizontalAlign="Center" BackColor="#F7F6F3" ForeColor="#333333"></ItemStyle>
								<HeaderStyle HorizontalAlign="Center" ForeColor="White" VerticalAlign="Middle" BackColor="#5D7B9D" Font-Bold="True"></HeaderStyle>
								<Columns>
									<asp:BoundColumn DataField="id" SortExpression="id" HeaderText="编号">
										<HeaderStyle Width="40px"></HeaderStyle>
									</asp:BoundColumn>
									<asp:HyperLinkColumn DataNavigateUrlField="id" DataNavigateUrlFormatString="Class_Edit.aspx?id={0}" DataTextField="名称" HeaderText="名称"></asp:HyperLinkColumn>
									<asp:HyperLinkColumn DataNavigateUrlField="id" DataNavigateUrlFormatString="?Sh=1&id={0}" HeaderText="大类" DataTextField="大类"></asp:HyperLinkColumn>
									<asp:ButtonColumn Text="删除" CommandName="Delete">
										<HeaderStyle Width="40px"></HeaderStyle>
									</asp:ButtonColumn>
								</Columns>
								<PagerStyle VerticalAlign="Middle" Font-Size="Larger" HorizontalAlign="Center" BackColor="#284775" ForeColor="White"></PagerStyle>
								<FooterStyle BackColor="#5D7B9D" Font-Bold="True" ForeColor="White"></FooterStyle>
								<EditItemStyle BackColor="#999999"></EditItemStyle>
								<SelectedItemStyle BackColor="#E2DED6" Font-Bold="True" ForeColor="#333333"></SelectedItemStyle>
							</asp:DataGrid></TD>
					</TR>
				</TABLE>
			</FONT>
		</form>
	</body>
</HTML>
