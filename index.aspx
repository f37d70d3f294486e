<%@ Page Language="C#" AutoEventWireup="true" CodeFile="006_part/src/_Default.aspx.cs" Inherits="_Default" %>
