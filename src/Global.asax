<%@ Application Inherits="AlneDex.EvaluationManagement.Web.Global" Language="C#" %>
