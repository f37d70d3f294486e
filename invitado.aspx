<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Chiquiniela</title></head>
<body><p>No estás invitado a la chiquiniela.</p></body>
</html>
