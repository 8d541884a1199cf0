<%@ Page Language="C#" %>
<html>
<head>
    <title>person</title>
</head>
<body>
    <h3>person</h3>
    <ul>
        <li><a href="uLogin.aspx">会员登录</a></li>
        <li><a href="Reg.aspx">会员注册</a></li>
        <li><a href="Admin/hotBBS.aspx">热门帖子</a></li>
        <li><a href="Admin/findmyBBS.aspx">搜索帖子</a></li>
        <li><a href="Admin/Default.aspx">管理登录</a></li>
    </ul>
</body>
</html>
