<%@ Control Language="C#" CodeBehind="UsrDpl.ascx.cs" Inherits="person.UsrDpl" %>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" DataKeyField="id" CellPadding="2"
	OnEditCommand="DataGrid1_EditCommand" OnUpdateCommand="DataGrid1_UpdateCommand" OnCancelCommand="DataGrid1_CancelCommand"
	OnDeleteCommand="DataGrid1_DeleteCommand" OnItemDataBound="DataGrid1_OnItemDataBound">
	<HeaderStyle HorizontalAlign="Center" BackColor="#E2ECF4"></HeaderStyle>
	<Columns>
		<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
		<asp:TemplateColumn HeaderText="会员名称"><ItemTemplate><%# Eval("UserName") %></ItemTemplate><EditItemTemplate>
			<asp:TextBox id="t1" runat="server" Width="80px" Text='<%# Eval("UserName") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="年龄"><ItemTemplate><%# Eval("年龄") %></ItemTemplate><EditItemTemplate>
			<asp:TextBox id="t2" runat="server" Width="80px" Text='<%# Eval("年龄") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="备注"><ItemTemplate><%# Eval("备注") %></ItemTemplate><EditItemTemplate>
			<asp:TextBox id="t3" runat="server" Width="80px" Text='<%# Eval("备注") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="联系方式"><ItemTemplate><%# Eval("联系方式") %></ItemTemplate><EditItemTemplate>
			<asp:TextBox id="t4" runat="server" Width="80px" Text='<%# Eval("联系方式") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="性别"><ItemTemplate><%# Eval("性别") %></ItemTemplate><EditItemTemplate>
			<asp:TextBox id="t5" runat="server" Width="80px" Text='<%# Eval("性别") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="主要语言"><ItemTemplate><%# Eval("主要语言") %></ItemTemplate><EditItemTemplate>
			<asp:TextBox id="t6" runat="server" Width="80px" Text='<%# Eval("主要语言") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="国家"><ItemTemplate><%# Eval("国家") %></ItemTemplate><EditItemTemplate>
			<asp:TextBox id="t7" runat="server" Width="80px" Text='<%# Eval("国家") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="民族"><ItemTemplate><%# Eval("民族") %></ItemTemplate><EditItemTemplate>
			<asp:TextBox id="t8" runat="server" Width="80px" Text='<%# Eval("民族") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="政治面貌"><ItemTemplate><%# Eval("政治面貌") %></ItemTemplate><EditItemTemplate>
			<asp:TextBox id="t9" runat="server" Width="80px" Text='<%# Eval("政治面貌") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="婚否"><ItemTemplate><%# Eval("婚否") %></ItemTemplate><EditItemTemplate>
			<asp:TextBox id="t10" runat="server" Width="80px" Text='<%# Eval("婚否") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="毕业院校"><ItemTemplate><%# Eval("毕业院校") %></ItemTemplate><EditItemTemplate>
			<asp:TextBox id="t11" runat="server" Width="80px" Text='<%# Eval("毕业院校") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="学历"><ItemTemplate><%# Eval("学历") %></ItemTemplate><EditItemTemplate>
			<asp:TextBox id="t12" runat="server" Width="80px" Text='<%# Eval("学历") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="专业"><ItemTemplate><%# Eval("专业") %></ItemTemplate><EditItemTemplate>
			<asp:TextBox id="t13" runat="server" Width="80px" Text='<%# Eval("专业") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="会员子类" HeaderText="会员子类" ReadOnly="True"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="电话"><ItemTemplate><%# Eval("电话") %></ItemTemplate><EditItemTemplate>
			<asp:TextBox id="t15" runat="server" Width="80px" Text='<%# Eval("电话") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="家庭地址"><ItemTemplate><%# Eval("家庭地址") %></ItemTemplate><EditItemTemplate>
			<asp:TextBox id="t16" runat="server" Width="80px" Text='<%# Eval("家庭地址") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="email"><ItemTemplate><%# Eval("email") %></ItemTemplate><EditItemTemplate>
			<asp:TextBox id="t17" runat="server" Width="80px" Text='<%# Eval("email") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
		<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
	</Columns>
</asp:DataGrid>
