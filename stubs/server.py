# Stand-in for the server the client logs in to.
import socketserver


class Handler(socketserver.StreamRequestHandler):
    def handle(self):
        lines = (line.decode().strip() for line in self.rfile)
        user, _ = next(lines), next(lines)
        self.wfile.write(f"Welcome, {user}\n".encode())
        for command in lines:
            if command == "quit":
                break
            self.wfile.write(f"You said: {command}\n".encode())


socketserver.TCPServer.allow_reuse_address = True
socketserver.TCPServer(("localhost", 4000), Handler).serve_forever()
