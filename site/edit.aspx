<%@ Page Language="C#" CodeBehind="edit.aspx.cs" Inherits="person.Reg2" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>修改会员资料</title>
</head>
<body>
    <form id="form1" runat="server">
    <div>
      <table>
        <tr>
          <td>&nbsp;会员</td>
          <td>&nbsp;<asp:Label ID="Label1" runat="server"></asp:Label> <asp:Label ID="lblID" runat="server"></asp:Label></td>
        </tr>
        <tr>
          <td>&nbsp;会员名称</td>
          <td>&nbsp;<asp:TextBox ID="txtUserName" runat="server"></asp:TextBox></td>
        </tr>
        <tr>
          <td>&nbsp;密码</td>
          <td>&nbsp;<asp:TextBox ID="txtPsw" runat="server" TextMode="Password"></asp:TextBox></td>
        </tr>
        <tr>
          <td>&nbsp;年龄</td>
          <td>&nbsp;<asp:TextBox ID="txtOld" runat="server"></asp:TextBox></td>
        </tr>
        <tr>
          <td>&nbsp;联系方式</td>
          <td>&nbsp;<asp:TextBox ID="txtWeight" runat="server" Enabled="False"></asp:TextBox></td>
        </tr>
        <tr>
          <td><asp:Label ID="Label3" runat="server"></asp:Label></td>
          <td><asp:TextBox ID="TextBox1" runat="server"></asp:TextBox></td>
        </tr>
        <tr>
          <td><asp:Label ID="Label4" runat="server"></asp:Label></td>
          <td><asp:TextBox ID="TextBox2" runat="server"></asp:TextBox></td>
        </tr>
        <tr>
          <td><asp:Label ID="Label5" runat="server"></asp:Label></td>
          <td><asp:TextBox ID="TextBox3" runat="server"></asp:TextBox></td>
        </tr>
        <tr>
          <td><asp:Label ID="Label6" runat="server"></asp:Label></td>
          <td><asp:TextBox ID="TextBox4" runat="server"></asp:TextBox></td>
        </tr>
        <tr>
          <td><asp:Label ID="Label7" runat="server"></asp:Label></td>
          <td><asp:TextBox ID="TextBox5" runat="server"></asp:TextBox></td>
        </tr>
        <tr>
          <td><asp:Label ID="Label8" runat="server"></asp:Label></td>
          <td><asp:TextBox ID="TextBox6" runat="server"></asp:TextBox></td>
        </tr>
        <tr>
          <td><asp:Label ID="Label9" runat="server"></asp:Label></td>
          <td><asp:TextBox ID="TextBox7" runat="server"></asp:TextBox></td>
        </tr>
        <tr>
          <td><asp:Label ID="Label10" runat="server"></asp:Label></td>
          <td><asp:TextBox ID="TextBox8" runat="server"></asp:TextBox></td>
        </tr>
        <tr>
          <td><asp:Label ID="Label11" runat="server"></asp:Label></td>
          <td><asp:TextBox ID="TextBox9" runat="server"></asp:TextBox></td>
        </tr>
        <tr>
          <td><asp:Label ID="Label12" runat="server"></asp:Label></td>
          <td><asp:TextBox ID="TextBox10" runat="server"></asp:TextBox></td>
        </tr>
        <tr>
          <td>&nbsp;备注</td>
          <td>&nbsp;<asp:TextBox ID="txtNode" runat="server" TextMode="MultiLine"></asp:TextBox>
            <br />
            <asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
            <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
          </td>
        </tr>
      </table>
    </div>
    </form>
</body>
</html>
