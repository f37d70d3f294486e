<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><title>Chiquiniela</title></head>
<body><p>No estás invitado a la chiquiniela.</p></body>
</html>
