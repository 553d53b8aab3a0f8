<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExportDeviceDetails" %>
