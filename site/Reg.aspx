<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Reg.aspx.cs" Inherits="person.Reg" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>会员注册</title>
    <link href="style.css" rel="stylesheet" type="text/css" />
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
    <div>
      <table>
        <tr>
          <td bgcolor="#F0F5F9">&nbsp;性别</td>
          <td bgcolor="#F0F5F9">&nbsp;
          <asp:DropDownList ID="dplSex" runat="server"></asp:DropDownList></td>
        </tr>
        <tr>
          <td bgcolor="#F0F5F9">&nbsp;会员名称</td>
          <td bgcolor="#F0F5F9">&nbsp;
          <asp:TextBox ID="txtUserName" runat="server"></asp:TextBox></td>
        </tr>
        <tr>
          <td bgcolor="#F0F5F9" style="height: 26px">&nbsp;密码</td>
          <td bgcolor="#F0F5F9" style="height: 26px">&nbsp;
          <asp:TextBox ID="txtPsw" runat="server" TextMode="Password"></asp:TextBox></td>
        </tr>
        <tr>
          <td bgcolor="#F0F5F9">&nbsp;第二次输入密码</td>
          <td bgcolor="#F0F5F9">&nbsp;
          <asp:TextBox ID="txtPsw1" runat="server" TextMode="Password"></asp:TextBox></td>
        </tr>
        <tr>
          <td bgcolor="#F0F5F9" style="height: 22px">&nbsp;年龄</td>
          <td bgcolor="#F0F5F9" style="height: 22px">&nbsp;
          <asp:TextBox ID="txtOld" runat="server"></asp:TextBox></td>
        </tr>
        <tr>
          <td bgcolor="#F0F5F9">          &nbsp;联系方式</td>
          <td bgcolor="#F0F5F9">          &nbsp;
              <asp:TextBox ID="txtZh" runat="server"></asp:TextBox></td>
        </tr>
          <tr>
              <td  bgcolor="#f0f5f9" style="width: 176px; height: 27px">
                  <asp:Label ID="Label1" runat="server" Text="Label"></asp:Label></td>
              <td bgcolor="#f0f5f9" style="width: 546px; height: 27px">
                  <asp:TextBox ID="TextBox1" runat="server"></asp:TextBox></td>
          </tr>
          <tr>
              <td  bgcolor="#f0f5f9" style="width: 176px; height: 24px">
                  
                  <asp:Label ID="Label2" runat="server" Text="Label"></asp:Label></td>
              <td bgcolor="#f0f5f9" style="width: 546px; height: 24px">
                  <asp:TextBox ID="TextBox2" runat="server"></asp:TextBox></td>
          </tr>
          <tr>
              <td  bgcolor="#f0f5f9" style="width: 176px; height: 25px">
                  
                  <asp:Label ID="Label3" runat="server" Text="Label"></asp:Label></td>
              <td bgcolor="#f0f5f9" style="width: 546px; height: 25px">
                  <asp:TextBox ID="TextBox3" runat="server"></asp:TextBox></td>
          </tr>
          <tr>
              <td  bgcolor="#f0f5f9" style="width: 176px">
                  <asp:Label ID="Label4" runat="server" Text="Label"></asp:Label></td>
              <td bgcolor="#f0f5f9" style="width: 546px">
                  <asp:TextBox ID="TextBox4" runat="server"></asp:TextBox></td>
          </tr>
          <tr>
              <td  bgcolor="#f0f5f9" style="width: 176px; height: 24px">
                  <asp:Label ID="Label5" runat="server" Text="Label"></asp:Label></td>
              <td bgcolor="#f0f5f9" style="width: 546px; height: 24px">
                  <asp:TextBox ID="TextBox5" runat="server"></asp:TextBox></td>
          </tr>
          <tr>
              <td  bgcolor="#f0f5f9" style="width: 176px">
                  <asp:Label ID="Label6" runat="server" Text="Label"></asp:Label></td>
              <td bgcolor="#f0f5f9" style="width: 546px">
                  <asp:TextBox ID="TextBox6" runat="server"></asp:TextBox></td>
          </tr>
          <tr>
              <td  bgcolor="#f0f5f9" style="width: 176px; height: 26px;">
                  <asp:Label ID="Label7" runat="server" Text="Label"></asp:Label></td>
              <td bgcolor="#f0f5f9" style="width: 546px; height: 26px;">
                  <asp:TextBox ID="TextBox7" runat="server"></asp:TextBox></td>
          </tr>
          <tr>
              <td  bgcolor="#f0f5f9" style="width: 176px; height: 26px;">
                  <asp:Label ID="Label8" runat="server" Text="Label"></asp:Label></td>
              <td bgcolor="#f0f5f9" style="width: 546px; height: 26px;">
                  <asp:TextBox ID="TextBox8" runat="server"></asp:TextBox></td>
          </tr>
          <tr>
              <td  bgcolor="#f0f5f9" style="width: 176px; height: 23px">
                  <asp:Label ID="Label9" runat="server" Text="Label"></asp:Label></td>
              <td bgcolor="#f0f5f9" style="width: 546px; height: 23px">
                  <asp:TextBox ID="TextBox9" runat="server"></asp:TextBox></td>
          </tr>
          <tr>
              <td  bgcolor="#f0f5f9" style="width: 176px">
                  <asp:Label ID="Label10" runat="server" Text="Label"></asp:Label></td>
              <td bgcolor="#f0f5f9" style="width: 546px">
                  <asp:TextBox ID="TextBox10" runat="server"></asp:TextBox></td>
          </tr>
        <tr>
          <td bgcolor="#F0F5F9" style="height: 21px">&nbsp;备注</td>
          <td bgcolor="#F0F5F9" style="height: 21px">&nbsp;
            <asp:TextBox ID="txtNode" runat="server" Height="111px" TextMode="MultiLine" Width="257px"></asp:TextBox>
              <br />
          <asp:Button ID="Button1" runat="server" Text="注册" Height="25px" Width="56px" OnClick="Button1_Click" /><a
              href="index.aspx"><span style="color: #0000ff; text-decoration: underline">返回首页</span></a><br />
          </td>
        </tr>
      </table>
    </div>
        &nbsp;
    </form>
</body>
</html>
