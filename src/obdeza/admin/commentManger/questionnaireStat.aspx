<%@ Page language="c#" Codebehind="questionnaireStat.aspx.cs" AutoEventWireup="false" Inherits="obdeza.admin.commentManger.questionnaireStat" %>
<%-- Page obdeza.admin.commentManger.questionnaireStat: 问卷选项统计. --%>
<html><head><meta charset="utf-8"><title>问卷选项统计</title><script src="../../../js/common.js"></script></head>
<body>
<h3>问卷选项统计</h3>
<p>各问卷每个选项的票数与比例：在<a href="../../../commentManger/questionnaireList.aspx">问卷列表</a>中预览问卷，再点“查看结果”。</p>
</body></html>
