<%@ Application Inherits="MDT_MonitoringService_MVCDemo.MvcApplication" Language="C#" %>
