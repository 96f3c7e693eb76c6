<%@ Application Codebehind="Global.asax.cs" Inherits="PrilaRia.Global" Language="C#" %>
